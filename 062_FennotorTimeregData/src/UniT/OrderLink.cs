using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Fennotor.Timereg.Data.UniT
{
   [Table("OrderLink")]
   public partial class OrderLink
   {
        /// <summary>
        /// A reference to the orderid from the uniPOP database. Mapping between a UniT and uniPOP order
        /// </summary>
        [Key]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public virtual int Id { get; set; }
        /// <summary>
        /// These are plain auto-properties: unlike most entities here, changes raise no
        /// notification to bound views.
        /// </summary>
        public virtual int OrderRef { get; set; }
        public virtual Nullable<System.DateTime> LastEdit { get; set; }
        public virtual Int16 HourActivityInclusionMode { get; set; }
    }
}
