using System;
using System.Runtime.Serialization;

namespace Fennotor.Sync
{
    /// <summary>
    /// SyncStatus is used to report the status of a sync operation
    /// </summary>
    [DataContract]
    public class SyncStatus
    {
        /// <summary>
        /// The current state of the sync operation
        /// </summary>
        [DataMember]
        public SyncState State { get; private set; }
        /// <summary>
        /// Bilde som vises under synkroniseringsinformasjon
        /// </summary>
        [DataMember]
        public string SyncTrayBgImagePath { get; private set; }
        /// <summary>
        /// Tittel pågjeldende synkroniserings- integrasjon
        /// </summary>
        [DataMember]
        public string SyncTrayWinCaption { get; private set; }
        /// <summary>
        /// Antall steps for staten State
        /// </summary>
        [DataMember]
        public int StepCount { get; private set; }
        /// <summary>
        /// Nåværende step i staten State
        /// </summary>
        [DataMember]
        public int CurrentStep { get; private set; }
        /// <summary>
        /// Beskrivelse av nåværende step
        /// </summary>
        [DataMember]
        public string StepDescription { get; private set; }
        /// <summary>
        /// Domenenavn til maskinen applikasjonen synkroniserer ifra
        /// </summary>
        [DataMember]
        public string UserDomainName { get; set; }
        /// <summary>
        /// Brukernavn på maskinen applikasjonen synkroniserer ifra
        /// </summary>
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Also stamps the current Windows domain and user.
        /// </summary>
        public SyncStatus(SyncState state, int stepCount, int currentStep, string stepDescription)
        {
            State = state;
            StepCount = stepCount;
            CurrentStep = currentStep;
            StepDescription = stepDescription;
            UserDomainName = Environment.UserDomainName;
            UserName = Environment.UserName;
            SyncTrayBgImagePath = "SyncStatus.cs";
        }

    }
}
