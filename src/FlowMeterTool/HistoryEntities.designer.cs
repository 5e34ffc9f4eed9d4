[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("HistoryModel", "FK_HistoryItems", "HistoryItems", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(global::FlowMeterTool.HistoryItem), "HistoryRegisters", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(global::FlowMeterTool.HistoryRegister), true)]

namespace FlowMeterTool
{
#region Contexts
public class HistoryEntities : global::System.Data.Objects.ObjectContext
{
    #region Constructors
    /// <summary>Initializes a new HistoryEntities object using the connection string found in the 'HistoryEntities' section of the application configuration file.</summary>
    public HistoryEntities() : base("name=HistoryEntities", "HistoryEntities")
    {
        this.ContextOptions.LazyLoadingEnabled = true;
    }
    /// <summary>Initialize a new HistoryEntities object.</summary>
    public HistoryEntities(string connectionString) : base(connectionString, "HistoryEntities")
    {
        this.ContextOptions.LazyLoadingEnabled = true;
    }
    /// <summary>Initialize a new HistoryEntities object.</summary>
    public HistoryEntities(global::System.Data.EntityClient.EntityConnection connection) : base(connection, "HistoryEntities")
    {
        this.ContextOptions.LazyLoadingEnabled = true;
    }
    #endregion
    #region ObjectSet Properties
    global::System.Data.Objects.ObjectSet<global::FlowMeterTool.HistoryItem> _HistoryItems;
    /// <summary>Gets an ObjectSet wrapper describing the rows in the HistoryItems EntitySet.</summary>
    public global::System.Data.Objects.ObjectSet<global::FlowMeterTool.HistoryItem> HistoryItems
    {
        get
        {
            if ((this._HistoryItems == null))
            {
                this._HistoryItems = base.CreateObjectSet<global::FlowMeterTool.HistoryItem>("HistoryItems");
            }
            return this._HistoryItems;
        }
    }
    global::System.Data.Objects.ObjectSet<global::FlowMeterTool.HistoryRegister> _HistoryRegisters;
    /// <summary>Gets an ObjectSet wrapper describing the rows in the HistoryRegisters EntitySet.</summary>
    public global::System.Data.Objects.ObjectSet<global::FlowMeterTool.HistoryRegister> HistoryRegisters
    {
        get
        {
            if ((this._HistoryRegisters == null))
            {
                this._HistoryRegisters = base.CreateObjectSet<global::FlowMeterTool.HistoryRegister>("HistoryRegisters");
            }
            return this._HistoryRegisters;
        }
    }
    #endregion
    #region AddTo Methods
    /// <summary>Deprecated Method for adding a new object to the HistoryItems EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.</summary>
    public void AddToHistoryItems(global::FlowMeterTool.HistoryItem historyItem)
    {
        base.AddObject("HistoryItems", historyItem);
    }
    /// <summary>Deprecated Method for adding a new object to the HistoryRegisters EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.</summary>
    public void AddToHistoryRegisters(global::FlowMeterTool.HistoryRegister historyRegister)
    {
        base.AddObject("HistoryRegisters", historyRegister);
    }
    #endregion
}

#endregion

#region Entities

/// <summary>
/// No Metadata Documentation available.
/// </summary>
[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="HistoryModel", Name="HistoryItem")]
[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
[global::System.Serializable()]
public class HistoryItem : global::System.Data.Objects.DataClasses.EntityObject
{
    #region Factory Method
    
    /// <summary>
    /// Create a new HistoryItem object.
    /// </summary>
    /// <param name="date">Initial value of the Date property.</param>
    /// <param name="id">Initial value of the ID property.</param>
    public static HistoryItem CreateHistoryItem(global::System.DateTime date, global::System.Guid id)
    {
        HistoryItem historyItem = new HistoryItem();
        historyItem.Date = date;
        historyItem.ID = id;
        return historyItem;
    }
    #endregion
    #region Primitive Properties
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.DateTime Date
    {
        get
        {
            return _Date;
        }
        set
        {
            this.ReportPropertyChanging("Date");
            this._Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Date");
        }
    }
    private global::System.DateTime _Date;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string ElectronicsSN
    {
        get
        {
            return _ElectronicsSN;
        }
        set
        {
            this.ReportPropertyChanging("ElectronicsSN");
            this._ElectronicsSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("ElectronicsSN");
        }
    }
    private string _ElectronicsSN;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Guid ID
    {
        get
        {
            return _ID;
        }
        set
        {
            if (_ID != value)
            {
                this.ReportPropertyChanging("ID");
                this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
    }
    private global::System.Guid _ID;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Nullable<int> Type
    {
        get
        {
            return _Type;
        }
        set
        {
            this.ReportPropertyChanging("Type");
            this._Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Type");
        }
    }
    private global::System.Nullable<int> _Type;

    #endregion
    #region Navigation Properties
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("HistoryModel", "FK_HistoryItems", "HistoryRegisters")]
    public global::System.Data.Objects.DataClasses.EntityCollection<global::FlowMeterTool.HistoryRegister> HistoryRegisters
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::FlowMeterTool.HistoryRegister>("HistoryModel.FK_HistoryItems", "HistoryRegisters");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::FlowMeterTool.HistoryRegister>("HistoryModel.FK_HistoryItems", "HistoryRegisters", value);
            }
        }
    }

    #endregion
}

/// <summary>
/// No Metadata Documentation available.
/// </summary>
[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="HistoryModel", Name="HistoryRegister")]
[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
[global::System.Serializable()]
public class HistoryRegister : global::System.Data.Objects.DataClasses.EntityObject
{
    #region Factory Method
    
    /// <summary>
    /// Create a new HistoryRegister object.
    /// </summary>
    /// <param name="value">Initial value of the Value property.</param>
    /// <param name="address">Initial value of the Address property.</param>
    /// <param name="historyItemId">Initial value of the HistoryItemId property.</param>
    /// <param name="id">Initial value of the ID property.</param>
    public static HistoryRegister CreateHistoryRegister(string value, int address, global::System.Guid historyItemId, global::System.Guid id)
    {
        HistoryRegister historyRegister = new HistoryRegister();
        historyRegister.Value = value;
        historyRegister.Address = address;
        historyRegister.HistoryItemId = historyItemId;
        historyRegister.ID = id;
        return historyRegister;
    }
    #endregion
    #region Primitive Properties
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Value
    {
        get
        {
            return _Value;
        }
        set
        {
            this.ReportPropertyChanging("Value");
            this._Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            this.ReportPropertyChanged("Value");
        }
    }
    private string _Value;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int Address
    {
        get
        {
            return _Address;
        }
        set
        {
            this.ReportPropertyChanging("Address");
            this._Address = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Address");
        }
    }
    private int _Address;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Guid HistoryItemId
    {
        get
        {
            return _HistoryItemId;
        }
        set
        {
            this.ReportPropertyChanging("HistoryItemId");
            this._HistoryItemId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("HistoryItemId");
        }
    }
    private global::System.Guid _HistoryItemId;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Guid ID
    {
        get
        {
            return _ID;
        }
        set
        {
            if (_ID != value)
            {
                this.ReportPropertyChanging("ID");
                this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
    }
    private global::System.Guid _ID;

    #endregion
    #region Navigation Properties
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("HistoryModel", "FK_HistoryItems", "HistoryItems")]
    public global::FlowMeterTool.HistoryItem HistoryItem
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::FlowMeterTool.HistoryItem>("HistoryModel.FK_HistoryItems", "HistoryItems").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::FlowMeterTool.HistoryItem>("HistoryModel.FK_HistoryItems", "HistoryItems").Value = value;
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<global::FlowMeterTool.HistoryItem> HistoryItemReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::FlowMeterTool.HistoryItem>("HistoryModel.FK_HistoryItems", "HistoryItems");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::FlowMeterTool.HistoryItem>("HistoryModel.FK_HistoryItems", "HistoryItems", value);
            }
        }
    }

    #endregion
}

#endregion
}
