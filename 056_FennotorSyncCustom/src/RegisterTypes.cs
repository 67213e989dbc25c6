namespace Fennotor.Sync.Custom
{
    /// <summary>
    /// Register string als id
    /// <br />
    /// Eksempel på bruk (settes i SyncSettings på export/import-register i dialog):
    /// &lt;Register Name="Employee" Enabled="true" /&gt;
    /// </summary>
    public enum RegisterTypes
    {
        /// <summary>
        /// Kunderegister (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Customers = 15,
		/// <summary>
		/// Prosjektordreregister (vis til integration > import for å se hvilke felter som er tilgjengelig)
		/// </summary>
		OrderContract = 16,
		/// <summary>
		/// Selgerregister (vis til integration > import for å se hvilke felter som er tilgjengelig)
		/// </summary>
		Sellers = 17,
		/// <summary>
		/// Dimensjon 1 (vis til integration > import for å se hvilke felter som er tilgjengelig)
		/// </summary>
		Dim1 = 101,
        /// <summary>
        /// Dimensjon 2 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim2 = 102,
        /// <summary>
        /// Dimensjon 3 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim3 = 103,
        /// <summary>
        /// Dimensjon 4 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim4 = 104,
        /// <summary>
        /// Dimensjon 5 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim5 = 105,
        /// <summary>
        /// Dimensjon 6 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim6 = 106,
        /// <summary>
        /// Dimensjon 7 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim7 = 107,
        /// <summary>
        /// Dimensjon 8 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim8 = 108,
        /// <summary>
        /// Dimensjon 9 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim9 = 109,
        /// <summary>
        /// Dimensjon 10 (vis til integration > import for å se hvilke felter som er tilgjengelig)
        /// </summary>
        Dim10 = 110
    }
}
