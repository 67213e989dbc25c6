/*
 * Serializable progress snapshot made of step and record counters plus the current record key,
 * with the process user and domain captured when either constructor runs. DataContractSerializer
 * does not run constructors, so deserialized copies keep the sender's user values.
 */
using System;
using System.Runtime.Serialization;

namespace Fennotor.Sync
{
    [DataContract]
    public class SyncProgress
    {
        [DataMember]
        public int CurrentStep { get; set; }
        [DataMember]
        public int StepCount { get; set; }
        [DataMember]
        public int CurrentRecord { get; set; }
        [DataMember]
        public int RecordCount { get; set; }
        [DataMember]
        public string CurrentRecordKey { get; set; }
        [DataMember]
        public string UserDomainName { get; set; }
        [DataMember]
        public string UserName { get; set; }

        public SyncProgress(int currentStep, int stepCount, int currentRecord, int recordCount, string currentRecordKey)
        {
            CurrentStep = currentStep;
            StepCount = stepCount;
            CurrentRecord = currentRecord;
            RecordCount = recordCount;
            CurrentRecordKey = currentRecordKey;
            UserDomainName = Environment.UserDomainName;
            UserName = Environment.UserName;
        }

        public SyncProgress()
        {
            UserDomainName = Environment.UserDomainName;
            UserName = Environment.UserName;
        }

        /// <summary>
        /// Treats CurrentStep as 1-based and adds the record fraction of the current step. For
        /// example, step 2 of 4 at record 50 of 200 gives (1/4 + 0.25/4)*100 = 31.25, truncated to
        /// 31. A zero StepCount or RecordCount returns 0.
        /// </summary>
        public int GetPercentComplete()
        {
            if ((StepCount == 0) || (RecordCount == 0))
                return 0;

            return (int)((((float)(CurrentStep - 1)) / (float)(StepCount) + (((float)CurrentRecord) / ((float)RecordCount) / StepCount)) * 100);
        }
    }
}
