/*
 * Maps the PublishedOnWebOrderInfo table, keyed by ActivityRef, with optional order, status and
 * employee fields. Each property is backed by a field whose setter stores the value and then
 * raises PropertyChanged with the property name, even when the value is unchanged. The class keeps
 * no rules across fields, such as tying FinishedOrderDate to FinishedOrder.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Fennotor.Timereg.Data.UniT
{
   [Table("PublishedOnWebOrderInfo")]
   public partial class PublishedOnWebOrderInfo : System.ComponentModel.INotifyPropertyChanged
   {
    	public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    	/// <summary>
    	/// Skips raising the event when no handler is attached, since the event field is then null.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if ((this.PropertyChanged != null))
    		{
    			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    		}
    	}
    	#region Genereret kode fra databasen
    
        private int _ActivityRef;
    
    	/// <summary>
    	/// ActivityRef is the key and is not generated by the database. It therefore allows at most
    	/// one row per activity, and the caller must set each row's value before insert.
    	/// </summary>
    	[Key]
    	[DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    	[Column("ActivityRef")]
        public virtual int ActivityRef
        {
            get
            {
                return this._ActivityRef;
            }
            set
            {
                this._ActivityRef = value;
            	OnPropertyChanged("ActivityRef");
            }
        }
    
        private Nullable<int> _MainResponsibleOnMobil;
    
    	[Column("MainResponsibleOnMobil")]
        public virtual Nullable<int> MainResponsibleOnMobil
        {
            get
            {
                return this._MainResponsibleOnMobil;
            }
            set
            {
                this._MainResponsibleOnMobil = value;
            	OnPropertyChanged("MainResponsibleOnMobil");
            }
        }
    
        private Nullable<short> _FinishedOrder;
    
    	/// <summary>
    	/// FinishedOrder is a nullable short rather than a bool, so it can hold more than two
    	/// states. The code here gives no value a meaning.
    	/// </summary>
    	[Column("FinishedOrder")]
        public virtual Nullable<short> FinishedOrder
        {
            get
            {
                return this._FinishedOrder;
            }
            set
            {
                this._FinishedOrder = value;
            	OnPropertyChanged("FinishedOrder");
            }
        }
    
        private Nullable<System.DateTime> _FinishedOrderDate;
    
    	[Column("FinishedOrderDate")]
        public virtual Nullable<System.DateTime> FinishedOrderDate
        {
            get
            {
                return this._FinishedOrderDate;
            }
            set
            {
                this._FinishedOrderDate = value;
            	OnPropertyChanged("FinishedOrderDate");
            }
        }
    
        /// <summary>
        /// OrderStatus and EmployeeTitle hold bare integers, with no navigation property or foreign
        /// key attribute here.
        /// </summary>
        private Nullable<int> _OrderStatus;
    
    	[Column("OrderStatus")]
        public virtual Nullable<int> OrderStatus
        {
            get
            {
                return this._OrderStatus;
            }
            set
            {
                this._OrderStatus = value;
            	OnPropertyChanged("OrderStatus");
            }
        }
    
        private Nullable<int> _EmployeeTitle;
    
    	[Column("EmployeeTitle")]
        public virtual Nullable<int> EmployeeTitle
        {
            get
            {
                return this._EmployeeTitle;
            }
            set
            {
                this._EmployeeTitle = value;
            	OnPropertyChanged("EmployeeTitle");
            }
        }
    	#endregion Genereret kode fra databasen
   
   }
}
