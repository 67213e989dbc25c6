/*
 * Maps one row of the Company table to an object whose public properties mirror its columns one
 * for one, so Entity Framework can load and save it and a bound view can follow edits. Every
 * property has the same shape: a private backing field, a getter that returns it unchanged, and a
 * setter that stores the value and then calls OnPropertyChanged with the property's own name. The
 * class holds no logic beyond that. Its only rules are the column names, the nullable CLR types
 * and the length limits declared in attributes. Properties may be set in any order.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// The Table attribute pins the entity to the table named Company whatever the class is called.
/// INotifyPropertyChanged lets bound views refresh when a setter runs. Notification only happens
/// through the setters, so writing a backing field directly changes the value without telling any
/// listener.
/// </summary>
[Table("Company")]
public class Company : INotifyPropertyChanged
{

  /// <summary>
  /// The event stays null until the first handler subscribes, which is why OnPropertyChanged tests
  /// it before raising.
  /// </summary>
  public event PropertyChangedEventHandler PropertyChanged;


  
  /// <summary>
  /// Raises PropertyChanged for the given name. The name is a plain string, so renaming a property
  /// also needs the literal in its setter changed. Without that, listeners keep watching a name
  /// that no longer exists, and nothing warns at compile time. It is protected, so derived types
  /// can raise notifications too.
  /// </summary>
  protected void OnPropertyChanged(string name)
  {
  // With no subscribers the delegate is null, and invoking it would throw NullReferenceException.
  // The check turns the call into a no-op in that case.
  if( PropertyChanged != null )
  PropertyChanged(this, new PropertyChangedEventArgs(name));
  }


    /// <summary>
    /// Backing field for AvoidWeeklist. It starts as null, the same as a NULL column, until the row
    /// is loaded or the setter is called.
    /// </summary>
    private Nullable<bool> _AvoidWeeklist;


    /// <summary>
    /// DatabaseGeneratedOption.None tells Entity Framework that the database does not compute this
    /// column. The value held by the property is therefore sent on insert and update, and null is
    /// written as NULL. The same attribute on every property below works the same way.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("AvoidWeeklist")]
    public virtual Nullable<bool> AvoidWeeklist
    {
        get { return this._AvoidWeeklist; }
        set
            {
                this._AvoidWeeklist = value;
                // Raised after the field is assigned, so a handler that reads AvoidWeeklist sees
                // the new value. It fires on every set, even an unchanged one: setting true twice
                // raises two events.
                OnPropertyChanged("AvoidWeeklist");
            }
    }



    /// <summary>
    /// Nullable&lt;bool&gt; has three states. A test such as LockEmployeeToUser == true treats null
    /// like false, and GetValueOrDefault() also gives false for null.
    /// </summary>
    private Nullable<bool> _LockEmployeeToUser;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("LockEmployeeToUser")]
    public virtual Nullable<bool> LockEmployeeToUser
    {
        // Returns the field as stored; null is not replaced with a default.
        get { return this._LockEmployeeToUser; }
        set
            {
                this._LockEmployeeToUser = value;
                // This literal must match the property name exactly. A typo still compiles but
                // notifies a name no binding uses.
                OnPropertyChanged("LockEmployeeToUser");
            }
    }



    /// <summary>
    /// HasValue is false when the column is NULL. Reading .Value without checking first throws
    /// InvalidOperationException.
    /// </summary>
    private Nullable<int> _BranchTypesRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("BranchTypesRef")]
    public virtual Nullable<int> BranchTypesRef
    {
        get { return this._BranchTypesRef; }
        set
            {
                // Any int, null included, is accepted as is; nothing here checks that the value
                // refers to an existing row.
                this._BranchTypesRef = value;
                OnPropertyChanged("BranchTypesRef");
            }
    }



    /// <summary>
    /// For a string, null and the empty string are different values: null is saved as NULL and ""
    /// as an empty string.
    /// </summary>
    private string _InvoiceArticleRef;


    /// <summary>
    /// MaxLength(20) is enforced by data-annotation validation, not by the setter. A 21-character
    /// value is stored here and only fails when the entity is validated, while exactly 20
    /// characters pass.
    /// </summary>
    [MaxLength(20)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("InvoiceArticleRef")]
    public virtual string InvoiceArticleRef
    {
        get { return this._InvoiceArticleRef; }
        set
            {
                // Assigning the same reference again still raises a notification; no equality
                // check is made.
                this._InvoiceArticleRef = value;
                OnPropertyChanged("InvoiceArticleRef");
            }
    }



    /// <summary>
    /// Backing field for InvoiceArticleText; null until loaded or set.
    /// </summary>
    private string _InvoiceArticleText;


    /// <summary>
    /// With MaxLength(250), a 250-character text passes validation and a 251-character one fails.
    /// </summary>
    [MaxLength(250)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("InvoiceArticleText")]
    public virtual string InvoiceArticleText
    {
        get { return this._InvoiceArticleText; }
        set
            {
                // The field is written before the event is raised, so handlers never see the old
                // text.
                this._InvoiceArticleText = value;
                OnPropertyChanged("InvoiceArticleText");
            }
    }



    /// <summary>
    /// Backing field for the first of the three long text columns.
    /// </summary>
    private string _InvoiceTextAccount;


    /// <summary>
    /// 2147483647 is int.MaxValue, the largest value MaxLength accepts, so the attribute sets no
    /// practical limit on this text.
    /// </summary>
    [MaxLength(2147483647)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("InvoiceTextAccount")]
    public virtual string InvoiceTextAccount
    {
        get { return this._InvoiceTextAccount; }
        set
            {
                // Any length is stored. The setter neither trims nor copies the string.
                this._InvoiceTextAccount = value;
                OnPropertyChanged("InvoiceTextAccount");
            }
    }



    /// <summary>
    /// Backing field for InvoiceTextFixed, which uses the same unbounded MaxLength as
    /// InvoiceTextAccount.
    /// </summary>
    private string _InvoiceTextFixed;


    [MaxLength(2147483647)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("InvoiceTextFixed")]
    public virtual string InvoiceTextFixed
    {
        // Returns the stored reference as is; it may be null.
        get { return this._InvoiceTextFixed; }
        set
            {
                this._InvoiceTextFixed = value;
                OnPropertyChanged("InvoiceTextFixed");
            }
    }



    /// <summary>
    /// Nullable int backing field; a NULL column loads as a value with HasValue false.
    /// </summary>
    private Nullable<int> _PreInvoiceRoundRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PreInvoiceRoundRef")]
    public virtual Nullable<int> PreInvoiceRoundRef
    {
        get { return this._PreInvoiceRoundRef; }
        set
            {
                // The assignment stores any int, negative values and zero included.
                this._PreInvoiceRoundRef = value;
                OnPropertyChanged("PreInvoiceRoundRef");
            }
    }



    /// <summary>
    /// Backing field for InvoiceTextAccumulated, the third text column limited only by
    /// int.MaxValue.
    /// </summary>
    private string _InvoiceTextAccumulated;


    [MaxLength(2147483647)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("InvoiceTextAccumulated")]
    public virtual string InvoiceTextAccumulated
    {
        get { return this._InvoiceTextAccumulated; }
        set
            {
                // Stores the new text first so the notification below reports a settled value.
                this._InvoiceTextAccumulated = value;
                OnPropertyChanged("InvoiceTextAccumulated");
            }
    }



    /// <summary>
    /// Three-state flag: true, false or null for a NULL column.
    /// </summary>
    private Nullable<bool> _ImportFlag;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ImportFlag")]
    public virtual Nullable<bool> ImportFlag
    {
        get { return this._ImportFlag; }
        set
            {
                // Replacing null with false counts as a change and raises the event like any other
                // set.
                this._ImportFlag = value;
                OnPropertyChanged("ImportFlag");
            }
    }



    /// <summary>
    /// Backing field for PriceCollectionRef; Nullable&lt;int&gt; keeps NULL distinct from 0.
    /// </summary>
    private Nullable<int> _PriceCollectionRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PriceCollectionRef")]
    public virtual Nullable<int> PriceCollectionRef
    {
        get { return this._PriceCollectionRef; }
        set
            {
                this._PriceCollectionRef = value;
                OnPropertyChanged("PriceCollectionRef");
            }
    }



    /// <summary>
    /// The property name starts with a lowercase letter. The Column attribute repeats that
    /// spelling, so the mapping depends on the attribute and not on the property name.
    /// </summary>
    private Nullable<int> _roundOff;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("roundOff")]
    public virtual Nullable<int> roundOff
    {
        get { return this._roundOff; }
        set
            {
                this._roundOff = value;
                OnPropertyChanged("roundOff");
            }
    }



    /// <summary>
    /// Nullable&lt;int&gt;: 0 and null are distinct, and GetValueOrDefault() collapses null to 0.
    /// </summary>
    private Nullable<int> _TriggerClient;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerClient")]
    public virtual Nullable<int> TriggerClient
    {
        get { return this._TriggerClient; }
        set
            {
                this._TriggerClient = value;
                OnPropertyChanged("TriggerClient");
            }
    }



    /// <summary>
    /// Backing field for TriggerYear, declared as a plain Nullable&lt;int&gt; and not as a date
    /// type.
    /// </summary>
    private Nullable<int> _TriggerYear;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerYear")]
    public virtual Nullable<int> TriggerYear
    {
        get { return this._TriggerYear; }
        set
            {
                // Any int is accepted; no range is checked here.
                this._TriggerYear = value;
                OnPropertyChanged("TriggerYear");
            }
    }



    /// <summary>
    /// Backing field for TriggerVersion; null until loaded or set.
    /// </summary>
    private Nullable<int> _TriggerVersion;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerVersion")]
    public virtual Nullable<int> TriggerVersion
    {
        get { return this._TriggerVersion; }
        set
            {
                this._TriggerVersion = value;
                OnPropertyChanged("TriggerVersion");
            }
    }



    /// <summary>
    /// Declared as int, not bool, so the column can hold any integer or null. Switching to bool
    /// would change the CLR type that Entity Framework maps to this column.
    /// </summary>
    private Nullable<int> _ShowInvoicePrice;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ShowInvoicePrice")]
    public virtual Nullable<int> ShowInvoicePrice
    {
        get { return this._ShowInvoicePrice; }
        set
            {
                // The value is stored unchanged; callers decide what each number means.
                this._ShowInvoicePrice = value;
                OnPropertyChanged("ShowInvoicePrice");
            }
    }



    /// <summary>
    /// Backing field for UpdateInvoicePrice, also an int rather than a bool.
    /// </summary>
    private Nullable<int> _UpdateInvoicePrice;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("UpdateInvoicePrice")]
    public virtual Nullable<int> UpdateInvoicePrice
    {
        get { return this._UpdateInvoicePrice; }
        set
            {
                this._UpdateInvoicePrice = value;
                OnPropertyChanged("UpdateInvoicePrice");
            }
    }



    /// <summary>
    /// Lowercase-first name, kept as the column name through the Column attribute.
    /// </summary>
    private Nullable<int> _payrollTransferRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("payrollTransferRef")]
    public virtual Nullable<int> payrollTransferRef
    {
        get { return this._payrollTransferRef; }
        set
            {
                this._payrollTransferRef = value;
                OnPropertyChanged("payrollTransferRef");
            }
    }



    /// <summary>
    /// Backing field for payrollTransferPath; the path is kept as plain text.
    /// </summary>
    private string _payrollTransferPath;


    /// <summary>
    /// MaxLength(250): a 251-character path fails validation, although the setter accepts it.
    /// </summary>
    [MaxLength(250)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("payrollTransferPath")]
    public virtual string payrollTransferPath
    {
        get { return this._payrollTransferPath; }
        set
            {
                // No normalisation is applied; the text is saved exactly as assigned.
                this._payrollTransferPath = value;
                OnPropertyChanged("payrollTransferPath");
            }
    }



    /// <summary>
    /// Backing field for updateNotifyUser; Nullable&lt;int&gt; allows NULL.
    /// </summary>
    private Nullable<int> _updateNotifyUser;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("updateNotifyUser")]
    public virtual Nullable<int> updateNotifyUser
    {
        get { return this._updateNotifyUser; }
        set
            {
                this._updateNotifyUser = value;
                OnPropertyChanged("updateNotifyUser");
            }
    }



    /// <summary>
    /// Backing field for updatePath, limited to 250 characters by the attribute below.
    /// </summary>
    private string _updatePath;


    [MaxLength(250)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("updatePath")]
    public virtual string updatePath
    {
        get { return this._updatePath; }
        set
            {
                this._updatePath = value;
                OnPropertyChanged("updatePath");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt; holds -32768 to 32767. Assigning an int needs a cast, and in an
    /// unchecked context (short)40000 becomes -25536.
    /// </summary>
    private Nullable<short> _updateActivate;


    /// <summary>
    /// The short type must stay compatible with the column's type, or loading or saving the row
    /// fails.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("updateActivate")]
    public virtual Nullable<short> updateActivate
    {
        get { return this._updateActivate; }
        set
            {
                this._updateActivate = value;
                OnPropertyChanged("updateActivate");
            }
    }



    /// <summary>
    /// Backing field for UseFlexiFactor; null and 0 are separate states.
    /// </summary>
    private Nullable<int> _UseFlexiFactor;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("UseFlexiFactor")]
    public virtual Nullable<int> UseFlexiFactor
    {
        get { return this._UseFlexiFactor; }
        set
            {
                this._UseFlexiFactor = value;
                OnPropertyChanged("UseFlexiFactor");
            }
    }



    /// <summary>
    /// Backing field for CustomerOrderLike, an integer column despite the name.
    /// </summary>
    private Nullable<int> _CustomerOrderLike;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("CustomerOrderLike")]
    public virtual Nullable<int> CustomerOrderLike
    {
        get { return this._CustomerOrderLike; }
        set
            {
                this._CustomerOrderLike = value;
                OnPropertyChanged("CustomerOrderLike");
            }
    }



    /// <summary>
    /// Backing field for TimOrderLineRef; the name is used as it stands.
    /// </summary>
    private Nullable<int> _TimOrderLineRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimOrderLineRef")]
    public virtual Nullable<int> TimOrderLineRef
    {
        get { return this._TimOrderLineRef; }
        set
            {
                this._TimOrderLineRef = value;
                OnPropertyChanged("TimOrderLineRef");
            }
    }



    /// <summary>
    /// Declared as int, so any integer is stored, not only 0 or 1.
    /// </summary>
    private Nullable<int> _TimOrderUseFreetxt;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimOrderUseFreetxt")]
    public virtual Nullable<int> TimOrderUseFreetxt
    {
        get { return this._TimOrderUseFreetxt; }
        set
            {
                this._TimOrderUseFreetxt = value;
                OnPropertyChanged("TimOrderUseFreetxt");
            }
    }



    /// <summary>
    /// Backing field for TriggerBranch, one of several Trigger* integer columns.
    /// </summary>
    private Nullable<int> _TriggerBranch;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerBranch")]
    public virtual Nullable<int> TriggerBranch
    {
        get { return this._TriggerBranch; }
        set
            {
                this._TriggerBranch = value;
                OnPropertyChanged("TriggerBranch");
            }
    }



    /// <summary>
    /// Backing field for SubBranchTypeRef; NULL loads as no value.
    /// </summary>
    private Nullable<int> _SubBranchTypeRef;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SubBranchTypeRef")]
    public virtual Nullable<int> SubBranchTypeRef
    {
        get { return this._SubBranchTypeRef; }
        set
            {
                this._SubBranchTypeRef = value;
                OnPropertyChanged("SubBranchTypeRef");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt;, so values outside -32768..32767 cannot be stored.
    /// </summary>
    private Nullable<short> _TriggerOrderCustomer;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderCustomer")]
    public virtual Nullable<short> TriggerOrderCustomer
    {
        get { return this._TriggerOrderCustomer; }
        set
            {
                this._TriggerOrderCustomer = value;
                OnPropertyChanged("TriggerOrderCustomer");
            }
    }



    /// <summary>
    /// TriggerOrderDim1 to TriggerOrderDim10 are ten separate columns, not a collection. Code that
    /// handles all of them must name each property.
    /// </summary>
    private Nullable<short> _TriggerOrderDim1;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim1")]
    public virtual Nullable<short> TriggerOrderDim1
    {
        get { return this._TriggerOrderDim1; }
        set
            {
                // Like the other Dim setters, this one raises its own name only. A change here
                // does not notify the other nine.
                this._TriggerOrderDim1 = value;
                OnPropertyChanged("TriggerOrderDim1");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim2.
    /// </summary>
    private Nullable<short> _TriggerOrderDim2;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim2")]
    public virtual Nullable<short> TriggerOrderDim2
    {
        get { return this._TriggerOrderDim2; }
        set
            {
                this._TriggerOrderDim2 = value;
                OnPropertyChanged("TriggerOrderDim2");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim3.
    /// </summary>
    private Nullable<short> _TriggerOrderDim3;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim3")]
    public virtual Nullable<short> TriggerOrderDim3
    {
        get { return this._TriggerOrderDim3; }
        set
            {
                this._TriggerOrderDim3 = value;
                OnPropertyChanged("TriggerOrderDim3");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim4.
    /// </summary>
    private Nullable<short> _TriggerOrderDim4;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim4")]
    public virtual Nullable<short> TriggerOrderDim4
    {
        get { return this._TriggerOrderDim4; }
        set
            {
                this._TriggerOrderDim4 = value;
                OnPropertyChanged("TriggerOrderDim4");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim5.
    /// </summary>
    private Nullable<short> _TriggerOrderDim5;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim5")]
    public virtual Nullable<short> TriggerOrderDim5
    {
        get { return this._TriggerOrderDim5; }
        set
            {
                this._TriggerOrderDim5 = value;
                OnPropertyChanged("TriggerOrderDim5");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim6.
    /// </summary>
    private Nullable<short> _TriggerOrderDim6;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim6")]
    public virtual Nullable<short> TriggerOrderDim6
    {
        get { return this._TriggerOrderDim6; }
        set
            {
                this._TriggerOrderDim6 = value;
                OnPropertyChanged("TriggerOrderDim6");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim7.
    /// </summary>
    private Nullable<short> _TriggerOrderDim7;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim7")]
    public virtual Nullable<short> TriggerOrderDim7
    {
        get { return this._TriggerOrderDim7; }
        set
            {
                this._TriggerOrderDim7 = value;
                OnPropertyChanged("TriggerOrderDim7");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim8.
    /// </summary>
    private Nullable<short> _TriggerOrderDim8;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim8")]
    public virtual Nullable<short> TriggerOrderDim8
    {
        get { return this._TriggerOrderDim8; }
        set
            {
                this._TriggerOrderDim8 = value;
                OnPropertyChanged("TriggerOrderDim8");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim9.
    /// </summary>
    private Nullable<short> _TriggerOrderDim9;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim9")]
    public virtual Nullable<short> TriggerOrderDim9
    {
        get { return this._TriggerOrderDim9; }
        set
            {
                this._TriggerOrderDim9 = value;
                OnPropertyChanged("TriggerOrderDim9");
            }
    }



    /// <summary>
    /// Backing field for TriggerOrderDim10, the last of the ten.
    /// </summary>
    private Nullable<short> _TriggerOrderDim10;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerOrderDim10")]
    public virtual Nullable<short> TriggerOrderDim10
    {
        get { return this._TriggerOrderDim10; }
        set
            {
                this._TriggerOrderDim10 = value;
                // The literal ends in "10". Copying this setter to add another Dim property needs
                // both the field and this string changed.
                OnPropertyChanged("TriggerOrderDim10");
            }
    }



    /// <summary>
    /// Backing field for ShowAllPayrollDetails, a short rather than a bool, so it stores any value
    /// in the short range.
    /// </summary>
    private Nullable<short> _ShowAllPayrollDetails;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ShowAllPayrollDetails")]
    public virtual Nullable<short> ShowAllPayrollDetails
    {
        get { return this._ShowAllPayrollDetails; }
        set
            {
                this._ShowAllPayrollDetails = value;
                OnPropertyChanged("ShowAllPayrollDetails");
            }
    }



    /// <summary>
    /// Three-state flag with a lowercase-first name, mapped by the Column attribute below.
    /// </summary>
    private Nullable<bool> _calcFlexOutRate;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("calcFlexOutRate")]
    public virtual Nullable<bool> calcFlexOutRate
    {
        get { return this._calcFlexOutRate; }
        set
            {
                this._calcFlexOutRate = value;
                OnPropertyChanged("calcFlexOutRate");
            }
    }



    /// <summary>
    /// PayrollTransfer_dim1 to PayrollTransfer_dim4 are four independent nullable flags. Each one
    /// maps to its own column and raises its own notification.
    /// </summary>
    private Nullable<bool> _PayrollTransfer_dim1;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PayrollTransfer_dim1")]
    public virtual Nullable<bool> PayrollTransfer_dim1
    {
        get { return this._PayrollTransfer_dim1; }
        set
            {
                this._PayrollTransfer_dim1 = value;
                OnPropertyChanged("PayrollTransfer_dim1");
            }
    }



    /// <summary>
    /// Backing field for PayrollTransfer_dim2.
    /// </summary>
    private Nullable<bool> _PayrollTransfer_dim2;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PayrollTransfer_dim2")]
    public virtual Nullable<bool> PayrollTransfer_dim2
    {
        get { return this._PayrollTransfer_dim2; }
        set
            {
                this._PayrollTransfer_dim2 = value;
                OnPropertyChanged("PayrollTransfer_dim2");
            }
    }



    /// <summary>
    /// Backing field for PayrollTransfer_dim3.
    /// </summary>
    private Nullable<bool> _PayrollTransfer_dim3;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PayrollTransfer_dim3")]
    public virtual Nullable<bool> PayrollTransfer_dim3
    {
        get { return this._PayrollTransfer_dim3; }
        set
            {
                this._PayrollTransfer_dim3 = value;
                OnPropertyChanged("PayrollTransfer_dim3");
            }
    }



    /// <summary>
    /// Backing field for PayrollTransfer_dim4.
    /// </summary>
    private Nullable<bool> _PayrollTransfer_dim4;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PayrollTransfer_dim4")]
    public virtual Nullable<bool> PayrollTransfer_dim4
    {
        get { return this._PayrollTransfer_dim4; }
        set
            {
                this._PayrollTransfer_dim4 = value;
                OnPropertyChanged("PayrollTransfer_dim4");
            }
    }



    /// <summary>
    /// Backing field for DontAutoCreateProject; a null value is neither true nor false.
    /// </summary>
    private Nullable<bool> _DontAutoCreateProject;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("DontAutoCreateProject")]
    public virtual Nullable<bool> DontAutoCreateProject
    {
        get { return this._DontAutoCreateProject; }
        set
            {
                this._DontAutoCreateProject = value;
                OnPropertyChanged("DontAutoCreateProject");
            }
    }



    /// <summary>
    /// Backing field for ClientUseSC; the name is used as it stands.
    /// </summary>
    private Nullable<int> _ClientUseSC;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseSC")]
    public virtual Nullable<int> ClientUseSC
    {
        get { return this._ClientUseSC; }
        set
            {
                this._ClientUseSC = value;
                OnPropertyChanged("ClientUseSC");
            }
    }



    /// <summary>
    /// Backing field for SyncOrderLinesUO2SC; Nullable&lt;int&gt; storage.
    /// </summary>
    private Nullable<int> _SyncOrderLinesUO2SC;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOrderLinesUO2SC")]
    public virtual Nullable<int> SyncOrderLinesUO2SC
    {
        get { return this._SyncOrderLinesUO2SC; }
        set
            {
                this._SyncOrderLinesUO2SC = value;
                OnPropertyChanged("SyncOrderLinesUO2SC");
            }
    }



    /// <summary>
    /// Backing field for DisableContractingSupportSC; any int or null.
    /// </summary>
    private Nullable<int> _DisableContractingSupportSC;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("DisableContractingSupportSC")]
    public virtual Nullable<int> DisableContractingSupportSC
    {
        get { return this._DisableContractingSupportSC; }
        set
            {
                this._DisableContractingSupportSC = value;
                OnPropertyChanged("DisableContractingSupportSC");
            }
    }



    /// <summary>
    /// Backing field for SCTemporaryFileStoragePath, held as plain text.
    /// </summary>
    private string _SCTemporaryFileStoragePath;


    /// <summary>
    /// MaxLength(100), shorter than the 250 of the other path columns: a 101-character path fails
    /// validation.
    /// </summary>
    [MaxLength(100)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SCTemporaryFileStoragePath")]
    public virtual string SCTemporaryFileStoragePath
    {
        get { return this._SCTemporaryFileStoragePath; }
        set
            {
                this._SCTemporaryFileStoragePath = value;
                OnPropertyChanged("SCTemporaryFileStoragePath");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt; backing field for DontUseHourTimer.
    /// </summary>
    private Nullable<short> _DontUseHourTimer;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("DontUseHourTimer")]
    public virtual Nullable<short> DontUseHourTimer
    {
        get { return this._DontUseHourTimer; }
        set
            {
                this._DontUseHourTimer = value;
                OnPropertyChanged("DontUseHourTimer");
            }
    }



    /// <summary>
    /// Backing field for UseFlexiTransfer; null and 0 stay distinct.
    /// </summary>
    private Nullable<int> _UseFlexiTransfer;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("UseFlexiTransfer")]
    public virtual Nullable<int> UseFlexiTransfer
    {
        get { return this._UseFlexiTransfer; }
        set
            {
                this._UseFlexiTransfer = value;
                OnPropertyChanged("UseFlexiTransfer");
            }
    }



    /// <summary>
    /// Backing field for SyncEnableAutofaktOrderLinesUO2SC, an integer column.
    /// </summary>
    private Nullable<int> _SyncEnableAutofaktOrderLinesUO2SC;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncEnableAutofaktOrderLinesUO2SC")]
    public virtual Nullable<int> SyncEnableAutofaktOrderLinesUO2SC
    {
        get { return this._SyncEnableAutofaktOrderLinesUO2SC; }
        set
            {
                this._SyncEnableAutofaktOrderLinesUO2SC = value;
                OnPropertyChanged("SyncEnableAutofaktOrderLinesUO2SC");
            }
    }



    /// <summary>
    /// Backing field for FennotorEFakt; Nullable&lt;int&gt; storage.
    /// </summary>
    private Nullable<int> _FennotorEFakt;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("FennotorEFakt")]
    public virtual Nullable<int> FennotorEFakt
    {
        get { return this._FennotorEFakt; }
        set
            {
                this._FennotorEFakt = value;
                OnPropertyChanged("FennotorEFakt");
            }
    }



    /// <summary>
    /// Backing field for MustApproveBeforeTransfer, an int rather than a bool.
    /// </summary>
    private Nullable<int> _MustApproveBeforeTransfer;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("MustApproveBeforeTransfer")]
    public virtual Nullable<int> MustApproveBeforeTransfer
    {
        get { return this._MustApproveBeforeTransfer; }
        set
            {
                this._MustApproveBeforeTransfer = value;
                OnPropertyChanged("MustApproveBeforeTransfer");
            }
    }



    /// <summary>
    /// Backing field for PublishingOn; any int or null.
    /// </summary>
    private Nullable<int> _PublishingOn;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PublishingOn")]
    public virtual Nullable<int> PublishingOn
    {
        get { return this._PublishingOn; }
        set
            {
                this._PublishingOn = value;
                OnPropertyChanged("PublishingOn");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt; backing field; values are limited to -32768..32767.
    /// </summary>
    private Nullable<short> _MobileNormalTidPerDay;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("MobileNormalTidPerDay")]
    public virtual Nullable<short> MobileNormalTidPerDay
    {
        get { return this._MobileNormalTidPerDay; }
        set
            {
                this._MobileNormalTidPerDay = value;
                OnPropertyChanged("MobileNormalTidPerDay");
            }
    }



    /// <summary>
    /// Backing field for salarytypemachine, whose name is all lowercase and matches its column.
    /// </summary>
    private string _salarytypemachine;


    /// <summary>
    /// MaxLength(10): "ABCDEFGHIJ" passes validation and "ABCDEFGHIJK" (11 characters) fails.
    /// </summary>
    [MaxLength(10)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("salarytypemachine")]
    public virtual string salarytypemachine
    {
        get { return this._salarytypemachine; }
        set
            {
                this._salarytypemachine = value;
                OnPropertyChanged("salarytypemachine");
            }
    }



    /// <summary>
    /// Backing field for TimeregTouchScreen_DefaultOrderNr; Nullable&lt;int&gt;.
    /// </summary>
    private Nullable<int> _TimeregTouchScreen_DefaultOrderNr;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimeregTouchScreen_DefaultOrderNr")]
    public virtual Nullable<int> TimeregTouchScreen_DefaultOrderNr
    {
        get { return this._TimeregTouchScreen_DefaultOrderNr; }
        set
            {
                this._TimeregTouchScreen_DefaultOrderNr = value;
                OnPropertyChanged("TimeregTouchScreen_DefaultOrderNr");
            }
    }



    /// <summary>
    /// Nullable&lt;System.DateTime&gt; keeps a full date and time value. The getter returns it
    /// exactly as loaded or set.
    /// </summary>
    private Nullable<System.DateTime> _TimeregTouchScreen_LunchStartTime;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimeregTouchScreen_LunchStartTime")]
    public virtual Nullable<System.DateTime> TimeregTouchScreen_LunchStartTime
    {
        get { return this._TimeregTouchScreen_LunchStartTime; }
        set
            {
                // No time zone conversion or truncation happens; the DateTime is stored as given.
                this._TimeregTouchScreen_LunchStartTime = value;
                OnPropertyChanged("TimeregTouchScreen_LunchStartTime");
            }
    }



    /// <summary>
    /// Backing field for TimeregTouchScreen_LunchEndTime. Nothing here compares it with the start
    /// time, so an end earlier than the start is accepted.
    /// </summary>
    private Nullable<System.DateTime> _TimeregTouchScreen_LunchEndTime;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimeregTouchScreen_LunchEndTime")]
    public virtual Nullable<System.DateTime> TimeregTouchScreen_LunchEndTime
    {
        get { return this._TimeregTouchScreen_LunchEndTime; }
        set
            {
                this._TimeregTouchScreen_LunchEndTime = value;
                OnPropertyChanged("TimeregTouchScreen_LunchEndTime");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt; backing field for TimeregTouchScreen_CalendarOn.
    /// </summary>
    private Nullable<short> _TimeregTouchScreen_CalendarOn;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TimeregTouchScreen_CalendarOn")]
    public virtual Nullable<short> TimeregTouchScreen_CalendarOn
    {
        get { return this._TimeregTouchScreen_CalendarOn; }
        set
            {
                this._TimeregTouchScreen_CalendarOn = value;
                OnPropertyChanged("TimeregTouchScreen_CalendarOn");
            }
    }



    /// <summary>
    /// Backing field for ClientUseMaskin, first of the ClientUse* integer columns that follow.
    /// </summary>
    private Nullable<int> _ClientUseMaskin;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseMaskin")]
    public virtual Nullable<int> ClientUseMaskin
    {
        get { return this._ClientUseMaskin; }
        set
            {
                this._ClientUseMaskin = value;
                OnPropertyChanged("ClientUseMaskin");
            }
    }



    /// <summary>
    /// Backing field for ClientUseItemNr; Nullable&lt;int&gt;.
    /// </summary>
    private Nullable<int> _ClientUseItemNr;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseItemNr")]
    public virtual Nullable<int> ClientUseItemNr
    {
        get { return this._ClientUseItemNr; }
        set
            {
                this._ClientUseItemNr = value;
                OnPropertyChanged("ClientUseItemNr");
            }
    }



    /// <summary>
    /// Backing field for ClientUseDim2.
    /// </summary>
    private Nullable<int> _ClientUseDim2;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseDim2")]
    public virtual Nullable<int> ClientUseDim2
    {
        get { return this._ClientUseDim2; }
        set
            {
                this._ClientUseDim2 = value;
                OnPropertyChanged("ClientUseDim2");
            }
    }



    /// <summary>
    /// Backing field for ClientUseDim3.
    /// </summary>
    private Nullable<int> _ClientUseDim3;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseDim3")]
    public virtual Nullable<int> ClientUseDim3
    {
        get { return this._ClientUseDim3; }
        set
            {
                this._ClientUseDim3 = value;
                OnPropertyChanged("ClientUseDim3");
            }
    }



    /// <summary>
    /// Backing field for ClientUseFromToTime, an integer column despite the time in its name.
    /// </summary>
    private Nullable<int> _ClientUseFromToTime;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("ClientUseFromToTime")]
    public virtual Nullable<int> ClientUseFromToTime
    {
        get { return this._ClientUseFromToTime; }
        set
            {
                this._ClientUseFromToTime = value;
                OnPropertyChanged("ClientUseFromToTime");
            }
    }



    /// <summary>
    /// Backing field for Sticos_RM_Activate_Integration; the underscores are part of both the
    /// property and column name.
    /// </summary>
    private Nullable<int> _Sticos_RM_Activate_Integration;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("Sticos_RM_Activate_Integration")]
    public virtual Nullable<int> Sticos_RM_Activate_Integration
    {
        get { return this._Sticos_RM_Activate_Integration; }
        set
            {
                this._Sticos_RM_Activate_Integration = value;
                OnPropertyChanged("Sticos_RM_Activate_Integration");
            }
    }



    /// <summary>
    /// Backing field for RegTemplateType; Nullable&lt;int&gt;.
    /// </summary>
    private Nullable<int> _RegTemplateType;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("RegTemplateType")]
    public virtual Nullable<int> RegTemplateType
    {
        get { return this._RegTemplateType; }
        set
            {
                this._RegTemplateType = value;
                OnPropertyChanged("RegTemplateType");
            }
    }



    /// <summary>
    /// Backing field for DefaultActivityType; null until loaded or set.
    /// </summary>
    private Nullable<int> _DefaultActivityType;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("DefaultActivityType")]
    public virtual Nullable<int> DefaultActivityType
    {
        get { return this._DefaultActivityType; }
        set
            {
                this._DefaultActivityType = value;
                OnPropertyChanged("DefaultActivityType");
            }
    }



    /// <summary>
    /// Backing field for SyncOnWeb_Domain, limited to 255 characters by the attribute below.
    /// </summary>
    private string _SyncOnWeb_Domain;


    /// <summary>
    /// MaxLength(255): 255 characters pass validation and 256 fail.
    /// </summary>
    [MaxLength(255)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOnWeb_Domain")]
    public virtual string SyncOnWeb_Domain
    {
        get { return this._SyncOnWeb_Domain; }
        set
            {
                this._SyncOnWeb_Domain = value;
                OnPropertyChanged("SyncOnWeb_Domain");
            }
    }



    /// <summary>
    /// Backing field for SyncOnWeb_User, also limited to 255 characters.
    /// </summary>
    private string _SyncOnWeb_User;


    [MaxLength(255)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOnWeb_User")]
    public virtual string SyncOnWeb_User
    {
        get { return this._SyncOnWeb_User; }
        set
            {
                this._SyncOnWeb_User = value;
                OnPropertyChanged("SyncOnWeb_User");
            }
    }



    /// <summary>
    /// Backing field for SyncOnWeb_Password. It is stored and returned as the plain string that was
    /// assigned.
    /// </summary>
    private string _SyncOnWeb_Password;


    [MaxLength(255)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOnWeb_Password")]
    public virtual string SyncOnWeb_Password
    {
        get { return this._SyncOnWeb_Password; }
        set
            {
                // The setter raises PropertyChanged for this property like every other one, so any
                // bound listener is notified of the change.
                this._SyncOnWeb_Password = value;
                OnPropertyChanged("SyncOnWeb_Password");
            }
    }



    /// <summary>
    /// Three-state flag for SyncOnWeb_FirstSync.
    /// </summary>
    private Nullable<bool> _SyncOnWeb_FirstSync;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOnWeb_FirstSync")]
    public virtual Nullable<bool> SyncOnWeb_FirstSync
    {
        get { return this._SyncOnWeb_FirstSync; }
        set
            {
                this._SyncOnWeb_FirstSync = value;
                OnPropertyChanged("SyncOnWeb_FirstSync");
            }
    }



    /// <summary>
    /// Backing field for SyncOnWebSeverity; Nullable&lt;int&gt;.
    /// </summary>
    private Nullable<int> _SyncOnWebSeverity;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("SyncOnWebSeverity")]
    public virtual Nullable<int> SyncOnWebSeverity
    {
        get { return this._SyncOnWebSeverity; }
        set
            {
                this._SyncOnWebSeverity = value;
                OnPropertyChanged("SyncOnWebSeverity");
            }
    }



    /// <summary>
    /// Backing field for TriggerSignature, held as text.
    /// </summary>
    private string _TriggerSignature;


    /// <summary>
    /// MaxLength(128): a 129-character signature fails validation, although the setter accepts it.
    /// </summary>
    [MaxLength(128)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("TriggerSignature")]
    public virtual string TriggerSignature
    {
        get { return this._TriggerSignature; }
        set
            {
                this._TriggerSignature = value;
                OnPropertyChanged("TriggerSignature");
            }
    }



    /// <summary>
    /// Backing field for DeactivateMSVoucher; any int or null.
    /// </summary>
    private Nullable<int> _DeactivateMSVoucher;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("DeactivateMSVoucher")]
    public virtual Nullable<int> DeactivateMSVoucher
    {
        get { return this._DeactivateMSVoucher; }
        set
            {
                this._DeactivateMSVoucher = value;
                OnPropertyChanged("DeactivateMSVoucher");
            }
    }



    /// <summary>
    /// Nullable&lt;short&gt; backing field for AllowReportEmployeeLock.
    /// </summary>
    private Nullable<short> _AllowReportEmployeeLock;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("AllowReportEmployeeLock")]
    public virtual Nullable<short> AllowReportEmployeeLock
    {
        get { return this._AllowReportEmployeeLock; }
        set
            {
                this._AllowReportEmployeeLock = value;
                OnPropertyChanged("AllowReportEmployeeLock");
            }
    }



    /// <summary>
    /// Lowercase name, spelled differently from the SyncOnWeb_* properties above. Both the Column
    /// attribute and the notification literal must keep this exact spelling.
    /// </summary>
    private Nullable<int> _synconweb_active;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("synconweb_active")]
    public virtual Nullable<int> synconweb_active
    {
        get { return this._synconweb_active; }
        set
            {
                this._synconweb_active = value;
                OnPropertyChanged("synconweb_active");
            }
    }



    /// <summary>
    /// Backing field for PriceCollectionOrderStilling; Nullable&lt;int&gt;.
    /// </summary>
    private Nullable<int> _PriceCollectionOrderStilling;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PriceCollectionOrderStilling")]
    public virtual Nullable<int> PriceCollectionOrderStilling
    {
        get { return this._PriceCollectionOrderStilling; }
        set
            {
                this._PriceCollectionOrderStilling = value;
                OnPropertyChanged("PriceCollectionOrderStilling");
            }
    }



    /// <summary>
    /// Backing field for PayrollExtClient, limited to 50 characters.
    /// </summary>
    private string _PayrollExtClient;


    /// <summary>
    /// MaxLength(50): 50 characters pass validation and 51 fail.
    /// </summary>
    [MaxLength(50)]
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("PayrollExtClient")]
    public virtual string PayrollExtClient
    {
        get { return this._PayrollExtClient; }
        set
            {
                this._PayrollExtClient = value;
                OnPropertyChanged("PayrollExtClient");
            }
    }



    /// <summary>
    /// Backing field for HM_ImportTransMain, the last mapped column.
    /// </summary>
    private Nullable<int> _HM_ImportTransMain;


    [System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [Column("HM_ImportTransMain")]
    public virtual Nullable<int> HM_ImportTransMain
    {
        get { return this._HM_ImportTransMain; }
        set
            {
                this._HM_ImportTransMain = value;
                // As with every other setter, this notifies only HM_ImportTransMain and leaves the
                // other properties untouched.
                OnPropertyChanged("HM_ImportTransMain");
            }
    }
}
}
