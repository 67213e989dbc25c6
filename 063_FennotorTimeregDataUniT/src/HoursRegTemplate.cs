/*
 * Maps one row of HoursRegTemplate, which is a key plus a name and a last-edit time. Each property
 * assignment is stored in its backing field and then reported through PropertyChanged.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("HoursRegTemplate")]
    public class HoursRegTemplate : INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// The key is not generated by the database, so TemplateID must be assigned before insert.
        /// TypeName pins the column to int.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("TemplateID", TypeName="int")]
        public virtual int TemplateID
        {
            get
            {
                return _TemplateID;
            }
            set
            {
                _TemplateID = value;
                OnPropertyChanged("TemplateID");
            }
        }
        private int _TemplateID;
    
        /// <summary>
        /// Stored as a varchar column, a non-Unicode SQL type, capped at 200 characters by
        /// MaxLength. The setter itself neither trims nor rejects longer strings.
        /// </summary>
        [Column("TemplateName", TypeName="varchar")]
        [MaxLength(200)]
        public virtual string TemplateName
        {
            get
            {
                return _TemplateName;
            }
            set
            {
                _TemplateName = value;
                OnPropertyChanged("TemplateName");
            }
        }
        private string _TemplateName;
    
        /// <summary>
        /// Nothing here updates LastEdit when other properties change. It holds whatever the caller
        /// assigns, or null.
        /// </summary>
        [Column("LastEdit", TypeName="datetime")]
        public virtual Nullable<System.DateTime> LastEdit
        {
            get
            {
                return _LastEdit;
            }
            set
            {
                _LastEdit = value;
                OnPropertyChanged("LastEdit");
            }
        }
        private Nullable<System.DateTime> _LastEdit;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises only when a handler is attached, so an object with no subscribers can still be
        /// assigned.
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
