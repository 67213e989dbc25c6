/*
 * Maps the WorkPlan table to an Entity Framework entity with a generated ID, a description, type,
 * user reference and edit time, plus the collection of WorkPlanRow entities that belong to it.
 * Each setter raises PropertyChanged, but adding to or removing from the collection raises nothing
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("WorkPlan")]
    public class WorkPlan : INotifyPropertyChanged
    {
        private string _Description;
        private Nullable<int> _Type;
        private Nullable<int> _AdmUserRef;
        private Nullable<DateTime> _LastEdit;
        private int _ID;
        private ICollection<WorkPlanRow> _Rows;
        /// <summary>
        /// DatabaseGeneratedOption.None on these columns means their values are written exactly as
        /// set, and MaxLength(200) is checked only when changes are saved.
        /// </summary>
        [Column("Description"), MaxLength(200), DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual string Description
        {
            get { return this._Description; }
            set { this._Description = value;  this.OnPropertyChanged("Description"); }
        }
        [Column("Type"), DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual Nullable<int> Type
        {
            get { return this._Type; }
            set { this._Type = value;  this.OnPropertyChanged("Type"); }
        }
        [Column("AdmUserRef"), DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual Nullable<int> AdmUserRef
        {
            get { return this._AdmUserRef; }
            set { this._AdmUserRef = value;  this.OnPropertyChanged("AdmUserRef"); }
        }
        [Column("LastEdit"), DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual Nullable<DateTime> LastEdit
        {
            get { return this._LastEdit; }
            set { this._LastEdit = value;  this.OnPropertyChanged("LastEdit"); }
        }
        [Column("ID"), Key, DatabaseGenerated( DatabaseGeneratedOption.Identity)]
        public virtual int ID
        {
            get { return this._ID; }
            set { this._ID = value;  this.OnPropertyChanged("ID"); }
        }
        /// <summary>
        /// The attribute names WorkPlanRef as the key on the WorkPlanRow side that links each row
        /// to its plan. The field starts null and is never initialised here, so Rows stays null
        /// until assigned or loaded; being virtual, a proxy can load it lazily.
        /// </summary>
        [ForeignKey("WorkPlanRef")]
        public virtual ICollection<WorkPlanRow> Rows
        {
            get { return this._Rows; }
            set { this._Rows = value;  this.OnPropertyChanged("Rows"); }
        }

    		public event PropertyChangedEventHandler PropertyChanged;

    		protected void OnPropertyChanged(string name)
    		{
    			PropertyChangedEventHandler handler = PropertyChanged;
    			if (handler != null)
    			{
    				handler(this, new PropertyChangedEventArgs(name));
    			}
    		}
    }
}
