/*
 * Holds a flat, serializable set of nullable numbers, dates and strings layered on BaseModel. It
 * has no logic, so it enforces no required fields or cross-field consistency. Null marks any unset
 * value rather than zero or a default date.
 */
using System;

namespace EvmeRio.Model {

    /// <summary>
    /// Binary formatter serialization also needs BaseModel itself to be marked serializable, or
    /// serializing this type fails.
    /// </summary>
    [Serializable()]
    public class OrderStandardModel: BaseModel {
        public int? ordrenr { get; set; }
        public int? kundenr { get; set; }
        /// <summary>
        /// All four DateTime? properties (Ordredato, leveringsdato, finishedDate,
        /// registreringsdato) stay null until set, with no default date.
        /// </summary>
        public DateTime? Ordredato { get; set; }
        public string deres_ref { get; set; }
        public string vaar_ref { get; set; }
        public DateTime? leveringsdato{ get; set; }
        public string kommentarer { get; set; }
        public string fritekst { get; set; }
        /// <summary>
        /// Five independent numbered slots; nothing requires them to be filled in order.
        /// </summary>
        public int? selgernr1 { get; set; }
        public int? selgernr2 { get; set; }
        public int? selgernr3 { get; set; }
        public int? selgernr4 { get; set; }
        public int? selgernr5 { get; set; }
        public int? status { get; set; }
        /// <summary>
        /// Ten dimN/dimNnavn pairs; the number and its string are separate properties, and nothing
        /// keeps them consistent.
        /// </summary>
        public int? dim1 { get; set; }
        public string dim1navn { get; set; }
        public int? dim2 { get; set; }
        public string dim2navn { get; set; }
        public int? dim3 { get; set; }
        public string dim3navn { get; set; }
        public int? dim4 { get; set; }
        public string dim4navn { get; set; }
        public int? dim5 { get; set; }
        public string dim5navn { get; set; }
        public int? dim6 { get; set; }
        public string dim6navn { get; set; }
        public int? dim7 { get; set; }
        public string dim7navn { get; set; }
        public int? dim8 { get; set; }
        public string dim8navn { get; set; }
        public int? dim9 { get; set; }
        public string dim9navn { get; set; }
        public int? dim10 { get; set; }
        public string dim10navn { get; set; }
        public DateTime? finishedDate { get; set; }
        /// <summary>
        /// Address strings are stored as given, with no length or format checks.
        /// </summary>
        public string kundenavn { get; set; }
        public string adresse { get; set; }
        public string adresse2 { get; set; }
        public string postnr { get; set; }
        public string poststed { get; set; }
        public string landkode { get; set; }
        public string land { get; set; }
        public string levering { get; set; }
        public int? assigned1 { get; set; }
        public int? assigned2 { get; set; }
        public string Internal_comment { get; set; }
        public string rekvisisjon { get; set; }
        public string transportmaate { get; set; }
        public string transport { get; set; }
        public string BetBetingelse { get; set; }
        public string LevBetingelse { get; set; }
        public DateTime? registreringsdato { get; set; }
        public int? ms_pricecollectionref { get; set; }
        public int? ms_ordretype { get; set; }
        /// <summary>
        /// ms_fastpris is the only decimal property, so it keeps exact decimal digits.
        /// </summary>
        public decimal? ms_fastpris { get; set; }
        /// <summary>
        /// ms_avsluttet is an int? rather than a bool, so any integer or null can be stored.
        /// </summary>
        public int? ms_avsluttet { get; set; }
        public int? Rabattavtalenr { get; set; }
    }
}
