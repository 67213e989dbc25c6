/*
 * Maps one row of HoursRegTemplateDetails: two nullable integer references and a sort value under
 * a key that the caller supplies. Each setter writes its backing field and then raises
 * PropertyChanged with the property's name. No navigation property or foreign-key attribute is
 * declared, so these references are plain integers with no declared link to other entities.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("HoursRegTemplateDetails")]
    public class HoursRegTemplateDetail : INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// With DatabaseGeneratedOption.None, the caller must choose a unique TemplateDetailsID
        /// before the row is inserted.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("TemplateDetailsID", TypeName="int")]
        public virtual int TemplateDetailsID
        {
            get
            {
                return _TemplateDetailsID;
            }
            set
            {
                _TemplateDetailsID = value;
                OnPropertyChanged("TemplateDetailsID");
            }
        }
        private int _TemplateDetailsID;
    
        [Column("TemplateIDRef", TypeName="int")]
        public virtual Nullable<int> TemplateIDRef
        {
            get
            {
                return _TemplateIDRef;
            }
            set
            {
                _TemplateIDRef = value;
                OnPropertyChanged("TemplateIDRef");
            }
        }
        private Nullable<int> _TemplateIDRef;
    
        [Column("ActivityIDRef", TypeName="int")]
        public virtual Nullable<int> ActivityIDRef
        {
            get
            {
                return _ActivityIDRef;
            }
            set
            {
                _ActivityIDRef = value;
                OnPropertyChanged("ActivityIDRef");
            }
        }
        private Nullable<int> _ActivityIDRef;
    
        /// <summary>
        /// The lowercase property name matches the column name "sorting" as written. Nulls are
        /// allowed, so code that orders by this value has to decide where rows with no value go.
        /// </summary>
        [Column("sorting", TypeName="int")]
        public virtual Nullable<int> sorting
        {
            get
            {
                return _sorting;
            }
            set
            {
                _sorting = value;
                OnPropertyChanged("sorting");
            }
        }
        private Nullable<int> _sorting;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raising only when a handler exists avoids invoking a null delegate.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
