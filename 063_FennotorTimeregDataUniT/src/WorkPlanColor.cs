/*
 * Maps the WorkPlanColors table to an Entity Framework entity with a generated ID, a Type and Ref
 * pair of nullable ints and a Code string of at most 10 characters, raising PropertyChanged from
 * each setter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("WorkPlanColors")]
    public class WorkPlanColor : INotifyPropertyChanged
    {
        private int _ID;
        private Nullable<int> _Type;
        private Nullable<int> _Ref;
        private string _Code;
        [Column("ID"), DatabaseGenerated( DatabaseGeneratedOption.Identity), Key]
        public virtual int ID
        {
            get { return this._ID; }
            set { this._ID = value;  this.OnPropertyChanged("ID"); }
        }
        [Column("Type")]
        public virtual Nullable<int> Type
        {
            get { return this._Type; }
            set { this._Type = value;  this.OnPropertyChanged("Type"); }
        }
        /// <summary>
        /// Ref is a bare nullable int with no navigation property or foreign-key attribute, so this
        /// model does not tie it to any table or check that its target exists.
        /// </summary>
        [Column("Ref")]
        public virtual Nullable<int> Ref
        {
            get { return this._Ref; }
            set { this._Ref = value;  this.OnPropertyChanged("Ref"); }
        }
        [Column("Code"), MaxLength(10)]
        public virtual string Code
        {
            get { return this._Code; }
            set { this._Code = value;  this.OnPropertyChanged("Code"); }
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
