/*
 * Maps a row that joins an order reference to an hour-activity reference, with an identity key and
 * a creation time filled in by the database.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace Fennotor.Timereg.Data.UniT
{
    public class OrderHourActivityInclusion
    {

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public virtual DateTime Created { get; set; }

        public virtual int OrderRef { get; set; }
        public virtual int HourActivityRef { get; set; }

    }

}
