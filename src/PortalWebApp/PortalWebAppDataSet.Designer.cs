using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace PortalWebApp
{
	[HelpKeyword("vs.data.DataSet"), ToolboxItem(true), Serializable, DesignerCategory("code"), XmlRoot("PortalWebAppDataSet"), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), XmlSchemaProvider("GetTypedDataSetSchema")]
	public class PortalWebAppDataSet : DataSet
	{
		private HostsDataTable tableHosts;

		private UsersDataTable tableUsers;

		private UserAccessDataTable tableUserAccess;

		private GeneralSettingsDataTable tableGeneralSettings;

		private LinksDataTable tableLinks;

		private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

		[DebuggerNonUserCode]
		public PortalWebAppDataSet()
		{
			this.BeginInit();
			this.InitClass();
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
			this.EndInit();
		}

		[DebuggerNonUserCode]
		protected PortalWebAppDataSet(SerializationInfo info, StreamingContext context) : base(info, context, false)
		{
			if (this.IsBinarySerialized(info, context))
			{
				this.InitVars(false);
				CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
				this.Tables.CollectionChanged += schemaChangedHandler1;
				this.Relations.CollectionChanged += schemaChangedHandler1;
				return;
			}
			string strSchema = (string)info.GetValue("XmlSchema", typeof(string));
			if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
			{
				DataSet ds = new DataSet();
				ds.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)));
				if (ds.Tables["Hosts"] != null)
				{
					base.Tables.Add(new HostsDataTable(ds.Tables["Hosts"]));
				}
				if (ds.Tables["Users"] != null)
				{
					base.Tables.Add(new UsersDataTable(ds.Tables["Users"]));
				}
				if (ds.Tables["UserAccess"] != null)
				{
					base.Tables.Add(new UserAccessDataTable(ds.Tables["UserAccess"]));
				}
				if (ds.Tables["GeneralSettings"] != null)
				{
					base.Tables.Add(new GeneralSettingsDataTable(ds.Tables["GeneralSettings"]));
				}
				if (ds.Tables["Links"] != null)
				{
					base.Tables.Add(new LinksDataTable(ds.Tables["Links"]));
				}
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, MissingSchemaAction.Add);
				this.InitVars();
			}
			else
			{
				this.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)));
			}
			this.GetSerializationData(info, context);
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			this.Relations.CollectionChanged += schemaChangedHandler;
		}

		[Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HostsDataTable Hosts
		{
			get
			{
				return this.tableHosts;
			}
		}

		[Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UsersDataTable Users
		{
			get
			{
				return this.tableUsers;
			}
		}

		[Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserAccessDataTable UserAccess
		{
			get
			{
				return this.tableUserAccess;
			}
		}

		[Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GeneralSettingsDataTable GeneralSettings
		{
			get
			{
				return this.tableGeneralSettings;
			}
		}

		[Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LinksDataTable Links
		{
			get
			{
				return this.tableLinks;
			}
		}

		[Browsable(true), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override SchemaSerializationMode SchemaSerializationMode
		{
			get
			{
				return this._schemaSerializationMode;
			}
			set
			{
				this._schemaSerializationMode = value;
			}
		}

		[DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataTableCollection Tables
		{
			get
			{
				return base.Tables;
			}
		}

		[DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataRelationCollection Relations
		{
			get
			{
				return base.Relations;
			}
		}

		[DebuggerNonUserCode]
		protected override void InitializeDerivedDataSet()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		[DebuggerNonUserCode]
		public override DataSet Clone()
		{
			PortalWebAppDataSet clone = (PortalWebAppDataSet)base.Clone();
			clone.InitVars();
			clone.SchemaSerializationMode = this.SchemaSerializationMode;
			return clone;
		}

		[DebuggerNonUserCode]
		protected override bool ShouldSerializeTables()
		{
			return false;
		}

		[DebuggerNonUserCode]
		protected override bool ShouldSerializeRelations()
		{
			return false;
		}

		[DebuggerNonUserCode]
		protected override void ReadXmlSerializable(XmlReader reader)
		{
			if (this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
			{
				this.Reset();
				DataSet ds = new DataSet();
				ds.ReadXml(reader);
				if (ds.Tables["Hosts"] != null)
				{
					base.Tables.Add(new HostsDataTable(ds.Tables["Hosts"]));
				}
				if (ds.Tables["Users"] != null)
				{
					base.Tables.Add(new UsersDataTable(ds.Tables["Users"]));
				}
				if (ds.Tables["UserAccess"] != null)
				{
					base.Tables.Add(new UserAccessDataTable(ds.Tables["UserAccess"]));
				}
				if (ds.Tables["GeneralSettings"] != null)
				{
					base.Tables.Add(new GeneralSettingsDataTable(ds.Tables["GeneralSettings"]));
				}
				if (ds.Tables["Links"] != null)
				{
					base.Tables.Add(new LinksDataTable(ds.Tables["Links"]));
				}
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, MissingSchemaAction.Add);
				this.InitVars();
				return;
			}
			this.ReadXml(reader);
			this.InitVars();
		}

		[DebuggerNonUserCode]
		protected override XmlSchema GetSchemaSerializable()
		{
			MemoryStream stream = new MemoryStream();
			this.WriteXmlSchema(new XmlTextWriter(stream, null));
			stream.Position = 0L;
			return XmlSchema.Read(new XmlTextReader(stream), null);
		}

		[DebuggerNonUserCode]
		internal void InitVars()
		{
			this.InitVars(true);
		}

		[DebuggerNonUserCode]
		internal void InitVars(bool initTable)
		{
			this.tableHosts = (HostsDataTable)base.Tables["Hosts"];
			if (initTable && this.tableHosts != null)
			{
				this.tableHosts.InitVars();
			}
			this.tableUsers = (UsersDataTable)base.Tables["Users"];
			if (initTable && this.tableUsers != null)
			{
				this.tableUsers.InitVars();
			}
			this.tableUserAccess = (UserAccessDataTable)base.Tables["UserAccess"];
			if (initTable && this.tableUserAccess != null)
			{
				this.tableUserAccess.InitVars();
			}
			this.tableGeneralSettings = (GeneralSettingsDataTable)base.Tables["GeneralSettings"];
			if (initTable && this.tableGeneralSettings != null)
			{
				this.tableGeneralSettings.InitVars();
			}
			this.tableLinks = (LinksDataTable)base.Tables["Links"];
			if (initTable && this.tableLinks != null)
			{
				this.tableLinks.InitVars();
			}
		}

		[DebuggerNonUserCode]
		private void InitClass()
		{
			this.DataSetName = "PortalWebAppDataSet";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/PortalWebApp.xsd";
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			this.tableHosts = new HostsDataTable();
			base.Tables.Add(this.tableHosts);
			this.tableUsers = new UsersDataTable();
			base.Tables.Add(this.tableUsers);
			this.tableUserAccess = new UserAccessDataTable();
			base.Tables.Add(this.tableUserAccess);
			this.tableGeneralSettings = new GeneralSettingsDataTable();
			base.Tables.Add(this.tableGeneralSettings);
			this.tableLinks = new LinksDataTable();
			base.Tables.Add(this.tableLinks);
			ForeignKeyConstraint fkc = new ForeignKeyConstraint("FK_Hosts_UserAccess", new DataColumn[] { this.tableHosts.HostIdColumn }, new DataColumn[] { this.tableUserAccess.HostIdColumn });
			this.tableUserAccess.Constraints.Add(fkc);
			fkc.AcceptRejectRule = AcceptRejectRule.None;
			fkc.DeleteRule = Rule.Cascade;
			fkc.UpdateRule = Rule.Cascade;
			fkc = new ForeignKeyConstraint("FK_Users_UserAccess", new DataColumn[] { this.tableUsers.UserNameColumn }, new DataColumn[] { this.tableUserAccess.UserNameColumn });
			this.tableUserAccess.Constraints.Add(fkc);
			fkc.AcceptRejectRule = AcceptRejectRule.None;
			fkc.DeleteRule = Rule.Cascade;
			fkc.UpdateRule = Rule.Cascade;
			this.Relations.Add(new DataRelation("FK_Users_UserAccess", new DataColumn[] { this.tableUsers.UserNameColumn }, new DataColumn[] { this.tableUserAccess.UserNameColumn }, false));
		}

		[DebuggerNonUserCode]
		private bool ShouldSerializeHosts()
		{
			return false;
		}

		[DebuggerNonUserCode]
		private bool ShouldSerializeUsers()
		{
			return false;
		}

		[DebuggerNonUserCode]
		private bool ShouldSerializeUserAccess()
		{
			return false;
		}

		[DebuggerNonUserCode]
		private bool ShouldSerializeGeneralSettings()
		{
			return false;
		}

		[DebuggerNonUserCode]
		private bool ShouldSerializeLinks()
		{
			return false;
		}

		[DebuggerNonUserCode]
		private void SchemaChanged(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Remove)
			{
				this.InitVars();
			}
		}

		[DebuggerNonUserCode]
		public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
		{
			PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
			XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
			XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
			XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
			{
				Namespace = portalWebAppDataSet.Namespace
			};
			xmlSchemaSequence.Items.Add(xmlSchemaAny);
			xmlSchemaComplexType.Particle = xmlSchemaSequence;
			XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
			if (xs.Contains(schemaSerializable.TargetNamespace))
			{
				MemoryStream memoryStream = new MemoryStream();
				MemoryStream memoryStream1 = new MemoryStream();
				try
				{
					schemaSerializable.Write(memoryStream);
					IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
					while (enumerator.MoveNext())
					{
						XmlSchema current = (XmlSchema)enumerator.Current;
						memoryStream1.SetLength(0L);
						current.Write(memoryStream1);
						if (memoryStream.Length == memoryStream1.Length)
						{
							memoryStream.Position = 0L;
							memoryStream1.Position = 0L;
							while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
							{
							}
							if (memoryStream.Position == memoryStream.Length)
							{
								return xmlSchemaComplexType;
							}
						}
					}
				}
				finally
				{
					if (memoryStream != null)
					{
						memoryStream.Close();
					}
					if (memoryStream1 != null)
					{
						memoryStream1.Close();
					}
				}
			}
			xs.Add(schemaSerializable);
			return xmlSchemaComplexType;
		}

		public delegate void GeneralSettingsRowChangeEventHandler(object sender, GeneralSettingsRowChangeEvent e);

		public delegate void HostsRowChangeEventHandler(object sender, HostsRowChangeEvent e);

		public delegate void LinksRowChangeEventHandler(object sender, LinksRowChangeEvent e);

		public delegate void UserAccessRowChangeEventHandler(object sender, UserAccessRowChangeEvent e);

		public delegate void UsersRowChangeEventHandler(object sender, UsersRowChangeEvent e);

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class GeneralSettingsRow : DataRow
		{
			private GeneralSettingsDataTable tableGeneralSettings;

			[DebuggerNonUserCode]
			public string SettingName
			{
				get
				{
					try
					{
						return (string)this[this.tableGeneralSettings.SettingNameColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'SettingName' in table 'GeneralSettings' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableGeneralSettings.SettingNameColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string SettingValue
			{
				get
				{
					try
					{
						return (string)this[this.tableGeneralSettings.SettingValueColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'SettingValue' in table 'GeneralSettings' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableGeneralSettings.SettingValueColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			internal GeneralSettingsRow(DataRowBuilder rb) : base(rb)
			{
				this.tableGeneralSettings = (GeneralSettingsDataTable)this.Table;
			}

			[DebuggerNonUserCode]
			public bool IsSettingNameNull()
			{
				return this.IsNull(this.tableGeneralSettings.SettingNameColumn);
			}

			[DebuggerNonUserCode]
			public bool IsSettingValueNull()
			{
				return this.IsNull(this.tableGeneralSettings.SettingValueColumn);
			}

			[DebuggerNonUserCode]
			public void SetSettingNameNull()
			{
				this[this.tableGeneralSettings.SettingNameColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetSettingValueNull()
			{
				this[this.tableGeneralSettings.SettingValueColumn] = Convert.DBNull;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class GeneralSettingsRowChangeEvent : EventArgs
		{
			private GeneralSettingsRow eventRow;

			private DataRowAction eventAction;

			[DebuggerNonUserCode]
			public GeneralSettingsRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			[DebuggerNonUserCode]
			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}

			[DebuggerNonUserCode]
			public GeneralSettingsRowChangeEvent(GeneralSettingsRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class HostsRowChangeEvent : EventArgs
		{
			private HostsRow eventRow;

			private DataRowAction eventAction;

			[DebuggerNonUserCode]
			public HostsRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			[DebuggerNonUserCode]
			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}

			[DebuggerNonUserCode]
			public HostsRowChangeEvent(HostsRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class LinksRowChangeEvent : EventArgs
		{
			private LinksRow eventRow;

			private DataRowAction eventAction;

			[DebuggerNonUserCode]
			public LinksRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			[DebuggerNonUserCode]
			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}

			[DebuggerNonUserCode]
			public LinksRowChangeEvent(LinksRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class UserAccessRowChangeEvent : EventArgs
		{
			private UserAccessRow eventRow;

			private DataRowAction eventAction;

			[DebuggerNonUserCode]
			public UserAccessRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			[DebuggerNonUserCode]
			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}

			[DebuggerNonUserCode]
			public UserAccessRowChangeEvent(UserAccessRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class UsersRowChangeEvent : EventArgs
		{
			private UsersRow eventRow;

			private DataRowAction eventAction;

			[DebuggerNonUserCode]
			public UsersRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			[DebuggerNonUserCode]
			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}

			[DebuggerNonUserCode]
			public UsersRowChangeEvent(UsersRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), Serializable, XmlSchemaProvider("GetTypedTableSchema")]
		public class GeneralSettingsDataTable : TypedTableBase<GeneralSettingsRow>
		{
			private DataColumn columnSettingName;

			private DataColumn columnSettingValue;

			private GeneralSettingsRowChangeEventHandler generalSettingsRowChanging;

			private GeneralSettingsRowChangeEventHandler generalSettingsRowChanged;

			private GeneralSettingsRowChangeEventHandler generalSettingsRowDeleting;

			private GeneralSettingsRowChangeEventHandler generalSettingsRowDeleted;

			public event GeneralSettingsRowChangeEventHandler GeneralSettingsRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.generalSettingsRowChanging += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.generalSettingsRowChanging -= value;
				}
			}

			public event GeneralSettingsRowChangeEventHandler GeneralSettingsRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.generalSettingsRowChanged += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.generalSettingsRowChanged -= value;
				}
			}

			public event GeneralSettingsRowChangeEventHandler GeneralSettingsRowDeleting
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.generalSettingsRowDeleting += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.generalSettingsRowDeleting -= value;
				}
			}

			public event GeneralSettingsRowChangeEventHandler GeneralSettingsRowDeleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.generalSettingsRowDeleted += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.generalSettingsRowDeleted -= value;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn SettingNameColumn
			{
				get
				{
					return this.columnSettingName;
				}
			}

			[Browsable(false), DebuggerNonUserCode]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			[DebuggerNonUserCode]
			public GeneralSettingsRow this[int index]
			{
				get
				{
					return (GeneralSettingsRow)this.Rows[index];
				}
			}

			[DebuggerNonUserCode]
			public DataColumn SettingValueColumn
			{
				get
				{
					return this.columnSettingValue;
				}
			}

			[DebuggerNonUserCode]
			public GeneralSettingsDataTable()
			{
				this.TableName = "GeneralSettings";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode]
			internal GeneralSettingsDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode]
			protected GeneralSettingsDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[DebuggerNonUserCode]
			public void AddGeneralSettingsRow(GeneralSettingsRow row)
			{
				this.Rows.Add(row);
			}

			[DebuggerNonUserCode]
			public GeneralSettingsRow AddGeneralSettingsRow(string SettingName, string SettingValue)
			{
				GeneralSettingsRow generalSettingsRow = (GeneralSettingsRow)this.NewRow();
				generalSettingsRow.ItemArray = new object[] { SettingName, SettingValue };
				this.Rows.Add(generalSettingsRow);
				return generalSettingsRow;
			}

			[DebuggerNonUserCode]
			public override DataTable Clone()
			{
				PortalWebAppDataSet.GeneralSettingsDataTable clone = (PortalWebAppDataSet.GeneralSettingsDataTable)base.Clone();
				clone.InitVars();
				return clone;
			}

			[DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new GeneralSettingsDataTable();
			}

			[DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnSettingName = base.Columns["SettingName"];
				this.columnSettingValue = base.Columns["SettingValue"];
			}

			[DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnSettingName = new DataColumn("SettingName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnSettingName);
				this.columnSettingValue = new DataColumn("SettingValue", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnSettingValue);
			}

			[DebuggerNonUserCode]
			public GeneralSettingsRow NewGeneralSettingsRow()
			{
				return (GeneralSettingsRow)this.NewRow();
			}

			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GeneralSettingsRow(builder);
			}

			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(GeneralSettingsRow);
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.generalSettingsRowChanged != null)
				{
					this.generalSettingsRowChanged(this, new GeneralSettingsRowChangeEvent((GeneralSettingsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.generalSettingsRowChanging != null)
				{
					this.generalSettingsRowChanging(this, new GeneralSettingsRowChangeEvent((GeneralSettingsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.generalSettingsRowDeleted != null)
				{
					this.generalSettingsRowDeleted(this, new GeneralSettingsRowChangeEvent((GeneralSettingsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.generalSettingsRowDeleting != null)
				{
					this.generalSettingsRowDeleting(this, new GeneralSettingsRowChangeEvent((GeneralSettingsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			public void RemoveGeneralSettingsRow(GeneralSettingsRow row)
			{
				this.Rows.Remove(row);
			}

			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
				{
					Namespace = "http://www.w3.org/2001/XMLSchema",
					MinOccurs = new decimal(0),
					MaxOccurs = decimal.MaxValue,
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny()
				{
					Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
					MinOccurs = new decimal(1),
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny1);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute()
				{
					Name = "namespace",
					FixedValue = portalWebAppDataSet.Namespace
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute()
				{
					Name = "tableTypeName",
					FixedValue = "GeneralSettingsDataTable"
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream1 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema current = (XmlSchema)enumerator.Current;
							memoryStream1.SetLength(0L);
							current.Write(memoryStream1);
							if (memoryStream.Length == memoryStream1.Length)
							{
								memoryStream.Position = 0L;
								memoryStream1.Position = 0L;
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
								{
								}
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream1 != null)
						{
							memoryStream1.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), Serializable, XmlSchemaProvider("GetTypedTableSchema")]
		public class HostsDataTable : TypedTableBase<HostsRow>
		{
			private DataColumn columnHostId;

			private DataColumn columnLabel;

			private DataColumn columnExternalAddress;

			private DataColumn columnInternalAddress;

			private DataColumn columnIcon;

			private DataColumn columnType;

			private DataColumn columnGlobal;

			private HostsRowChangeEventHandler hostsRowChanging;

			private HostsRowChangeEventHandler hostsRowChanged;

			private HostsRowChangeEventHandler hostsRowDeleting;

			private HostsRowChangeEventHandler hostsRowDeleted;

			public event HostsRowChangeEventHandler HostsRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.hostsRowChanging += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.hostsRowChanging -= value;
				}
			}

			public event HostsRowChangeEventHandler HostsRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.hostsRowChanged += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.hostsRowChanged -= value;
				}
			}

			public event HostsRowChangeEventHandler HostsRowDeleting
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.hostsRowDeleting += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.hostsRowDeleting -= value;
				}
			}

			public event HostsRowChangeEventHandler HostsRowDeleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.hostsRowDeleted += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.hostsRowDeleted -= value;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn HostIdColumn
			{
				get
				{
					return this.columnHostId;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn LabelColumn
			{
				get
				{
					return this.columnLabel;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn ExternalAddressColumn
			{
				get
				{
					return this.columnExternalAddress;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn InternalAddressColumn
			{
				get
				{
					return this.columnInternalAddress;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn IconColumn
			{
				get
				{
					return this.columnIcon;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn TypeColumn
			{
				get
				{
					return this.columnType;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn GlobalColumn
			{
				get
				{
					return this.columnGlobal;
				}
			}

			[Browsable(false), DebuggerNonUserCode]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			[DebuggerNonUserCode]
			public HostsRow this[int index]
			{
				get
				{
					return (HostsRow)this.Rows[index];
				}
			}

			[DebuggerNonUserCode]
			public HostsDataTable()
			{
				this.TableName = "Hosts";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode]
			internal HostsDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode]
			protected HostsDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[DebuggerNonUserCode]
			public void AddHostsRow(HostsRow row)
			{
				this.Rows.Add(row);
			}

			[DebuggerNonUserCode]
			public HostsRow AddHostsRow(string Label, string ExternalAddress, string InternalAddress, string Icon, string Type, bool Global)
			{
				HostsRow hostsRow = (HostsRow)this.NewRow();
				hostsRow.ItemArray = new object[] { null, Label, ExternalAddress, InternalAddress, Icon, Type, Global };
				this.Rows.Add(hostsRow);
				return hostsRow;
			}

			[DebuggerNonUserCode]
			public override DataTable Clone()
			{
				PortalWebAppDataSet.HostsDataTable clone = (PortalWebAppDataSet.HostsDataTable)base.Clone();
				clone.InitVars();
				return clone;
			}

			[DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new HostsDataTable();
			}

			[DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnHostId = base.Columns["HostId"];
				this.columnLabel = base.Columns["Label"];
				this.columnExternalAddress = base.Columns["ExternalAddress"];
				this.columnInternalAddress = base.Columns["InternalAddress"];
				this.columnIcon = base.Columns["Icon"];
				this.columnType = base.Columns["Type"];
				this.columnGlobal = base.Columns["Global"];
			}

			[DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnHostId = new DataColumn("HostId", typeof(int), null, MappingType.Element);
				base.Columns.Add(this.columnHostId);
				this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnLabel);
				this.columnExternalAddress = new DataColumn("ExternalAddress", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnExternalAddress);
				this.columnInternalAddress = new DataColumn("InternalAddress", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnInternalAddress);
				this.columnIcon = new DataColumn("Icon", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnIcon);
				this.columnType = new DataColumn("Type", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnType);
				this.columnGlobal = new DataColumn("Global", typeof(bool), null, MappingType.Element);
				base.Columns.Add(this.columnGlobal);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnHostId }, false));
				this.columnHostId.AutoIncrement = true;
				this.columnHostId.AutoIncrementSeed = 1;
				this.columnHostId.AllowDBNull = false;
				this.columnHostId.Unique = true;
				this.columnLabel.MaxLength = 256;
				this.columnExternalAddress.DefaultValue = "";
				this.columnInternalAddress.DefaultValue = "";
				this.columnGlobal.DefaultValue = false;
			}

			[DebuggerNonUserCode]
			public HostsRow NewHostsRow()
			{
				return (HostsRow)this.NewRow();
			}

			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new HostsRow(builder);
			}

			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(HostsRow);
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.hostsRowChanged != null)
				{
					this.hostsRowChanged(this, new HostsRowChangeEvent((HostsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.hostsRowChanging != null)
				{
					this.hostsRowChanging(this, new HostsRowChangeEvent((HostsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.hostsRowDeleted != null)
				{
					this.hostsRowDeleted(this, new HostsRowChangeEvent((HostsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.hostsRowDeleting != null)
				{
					this.hostsRowDeleting(this, new HostsRowChangeEvent((HostsRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			public void RemoveHostsRow(HostsRow row)
			{
				this.Rows.Remove(row);
			}

			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
				{
					Namespace = "http://www.w3.org/2001/XMLSchema",
					MinOccurs = new decimal(0),
					MaxOccurs = decimal.MaxValue,
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny()
				{
					Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
					MinOccurs = new decimal(1),
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny1);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute()
				{
					Name = "namespace",
					FixedValue = portalWebAppDataSet.Namespace
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute()
				{
					Name = "tableTypeName",
					FixedValue = "HostsDataTable"
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream1 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema current = (XmlSchema)enumerator.Current;
							memoryStream1.SetLength(0L);
							current.Write(memoryStream1);
							if (memoryStream.Length == memoryStream1.Length)
							{
								memoryStream.Position = 0L;
								memoryStream1.Position = 0L;
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
								{
								}
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream1 != null)
						{
							memoryStream1.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class HostsRow : DataRow
		{
			private HostsDataTable tableHosts;

			[DebuggerNonUserCode]
			public int HostId
			{
				get
				{
					return (int)this[this.tableHosts.HostIdColumn];
				}
				set
				{
					this[this.tableHosts.HostIdColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string Label
			{
				get
				{
					try
					{
						return (string)this[this.tableHosts.LabelColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Label' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.LabelColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string ExternalAddress
			{
				get
				{
					try
					{
						return (string)this[this.tableHosts.ExternalAddressColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'ExternalAddress' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.ExternalAddressColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string InternalAddress
			{
				get
				{
					try
					{
						return (string)this[this.tableHosts.InternalAddressColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'InternalAddress' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.InternalAddressColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string Icon
			{
				get
				{
					try
					{
						return (string)this[this.tableHosts.IconColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Icon' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.IconColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string Type
			{
				get
				{
					try
					{
						return (string)this[this.tableHosts.TypeColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Type' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.TypeColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public bool Global
			{
				get
				{
					try
					{
						return (bool)this[this.tableHosts.GlobalColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Global' in table 'Hosts' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableHosts.GlobalColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			internal HostsRow(DataRowBuilder rb) : base(rb)
			{
				this.tableHosts = (PortalWebAppDataSet.HostsDataTable)this.Table;
			}

			[DebuggerNonUserCode]
			public bool IsLabelNull()
			{
				return this.IsNull(this.tableHosts.LabelColumn);
			}

			[DebuggerNonUserCode]
			public bool IsExternalAddressNull()
			{
				return this.IsNull(this.tableHosts.ExternalAddressColumn);
			}

			[DebuggerNonUserCode]
			public bool IsInternalAddressNull()
			{
				return this.IsNull(this.tableHosts.InternalAddressColumn);
			}

			[DebuggerNonUserCode]
			public bool IsIconNull()
			{
				return this.IsNull(this.tableHosts.IconColumn);
			}

			[DebuggerNonUserCode]
			public bool IsTypeNull()
			{
				return this.IsNull(this.tableHosts.TypeColumn);
			}

			[DebuggerNonUserCode]
			public bool IsGlobalNull()
			{
				return this.IsNull(this.tableHosts.GlobalColumn);
			}

			[DebuggerNonUserCode]
			public void SetLabelNull()
			{
				this[this.tableHosts.LabelColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetExternalAddressNull()
			{
				this[this.tableHosts.ExternalAddressColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetInternalAddressNull()
			{
				this[this.tableHosts.InternalAddressColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetIconNull()
			{
				this[this.tableHosts.IconColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetTypeNull()
			{
				this[this.tableHosts.TypeColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetGlobalNull()
			{
				this[this.tableHosts.GlobalColumn] = Convert.DBNull;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), Serializable, XmlSchemaProvider("GetTypedTableSchema")]
		public class LinksDataTable : TypedTableBase<LinksRow>
		{
			private DataColumn columnLinkId;

			private DataColumn columnLabel;

			private DataColumn columnUrl;

			private DataColumn columnLongLabel;

			private LinksRowChangeEventHandler linksRowChanging;

			private LinksRowChangeEventHandler linksRowChanged;

			private LinksRowChangeEventHandler linksRowDeleting;

			private LinksRowChangeEventHandler linksRowDeleted;

			public event LinksRowChangeEventHandler LinksRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.linksRowChanging += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.linksRowChanging -= value;
				}
			}

			public event LinksRowChangeEventHandler LinksRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.linksRowChanged += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.linksRowChanged -= value;
				}
			}

			public event LinksRowChangeEventHandler LinksRowDeleting
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.linksRowDeleting += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.linksRowDeleting -= value;
				}
			}

			public event LinksRowChangeEventHandler LinksRowDeleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.linksRowDeleted += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.linksRowDeleted -= value;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn LinkIdColumn
			{
				get
				{
					return this.columnLinkId;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn LabelColumn
			{
				get
				{
					return this.columnLabel;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn UrlColumn
			{
				get
				{
					return this.columnUrl;
				}
			}

			[Browsable(false), DebuggerNonUserCode]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn LongLabelColumn
			{
				get
				{
					return this.columnLongLabel;
				}
			}

			[DebuggerNonUserCode]
			public LinksRow this[int index]
			{
				get
				{
					return (LinksRow)this.Rows[index];
				}
			}

			[DebuggerNonUserCode]
			public LinksDataTable()
			{
				this.TableName = "Links";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode]
			internal LinksDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode]
			protected LinksDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[DebuggerNonUserCode]
			public void AddLinksRow(LinksRow row)
			{
				this.Rows.Add(row);
			}

			[DebuggerNonUserCode]
			public LinksRow AddLinksRow(string Label, string Url, string LongLabel)
			{
				LinksRow linksRow = (LinksRow)this.NewRow();
				linksRow.ItemArray = new object[] { null, Label, Url, LongLabel };
				this.Rows.Add(linksRow);
				return linksRow;
			}

			[DebuggerNonUserCode]
			public override DataTable Clone()
			{
				PortalWebAppDataSet.LinksDataTable clone = (PortalWebAppDataSet.LinksDataTable)base.Clone();
				clone.InitVars();
				return clone;
			}

			[DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new LinksDataTable();
			}

			[DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnLinkId = base.Columns["LinkId"];
				this.columnLabel = base.Columns["Label"];
				this.columnUrl = base.Columns["Url"];
				this.columnLongLabel = base.Columns["LongLabel"];
			}

			[DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnLinkId = new DataColumn("LinkId", typeof(int), null, MappingType.Element);
				base.Columns.Add(this.columnLinkId);
				this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnLabel);
				this.columnUrl = new DataColumn("Url", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnUrl);
				this.columnLongLabel = new DataColumn("LongLabel", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnLongLabel);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnLinkId }, false));
				this.columnLinkId.AutoIncrement = true;
				this.columnLinkId.AutoIncrementSeed = 1;
				this.columnLinkId.Unique = true;
				this.columnLabel.MaxLength = 128;
				this.columnUrl.MaxLength = 512;
				this.columnLongLabel.DefaultValue = "";
				this.columnLongLabel.MaxLength = 512;
			}

			[DebuggerNonUserCode]
			public LinksRow NewLinksRow()
			{
				return (LinksRow)this.NewRow();
			}

			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LinksRow(builder);
			}

			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(LinksRow);
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.linksRowChanged != null)
				{
					this.linksRowChanged(this, new LinksRowChangeEvent((LinksRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.linksRowChanging != null)
				{
					this.linksRowChanging(this, new LinksRowChangeEvent((LinksRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.linksRowDeleted != null)
				{
					this.linksRowDeleted(this, new LinksRowChangeEvent((LinksRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.linksRowDeleting != null)
				{
					this.linksRowDeleting(this, new LinksRowChangeEvent((LinksRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			public void RemoveLinksRow(LinksRow row)
			{
				this.Rows.Remove(row);
			}

			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
				{
					Namespace = "http://www.w3.org/2001/XMLSchema",
					MinOccurs = new decimal(0),
					MaxOccurs = decimal.MaxValue,
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny()
				{
					Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
					MinOccurs = new decimal(1),
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny1);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute()
				{
					Name = "namespace",
					FixedValue = portalWebAppDataSet.Namespace
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute()
				{
					Name = "tableTypeName",
					FixedValue = "LinksDataTable"
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream1 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema current = (XmlSchema)enumerator.Current;
							memoryStream1.SetLength(0L);
							current.Write(memoryStream1);
							if (memoryStream.Length == memoryStream1.Length)
							{
								memoryStream.Position = 0L;
								memoryStream1.Position = 0L;
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
								{
								}
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream1 != null)
						{
							memoryStream1.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class LinksRow : DataRow
		{
			private LinksDataTable tableLinks;

			[DebuggerNonUserCode]
			public int LinkId
			{
				get
				{
					try
					{
						return (int)this[this.tableLinks.LinkIdColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'LinkId' in table 'Links' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableLinks.LinkIdColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string Label
			{
				get
				{
					try
					{
						return (string)this[this.tableLinks.LabelColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Label' in table 'Links' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableLinks.LabelColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string Url
			{
				get
				{
					try
					{
						return (string)this[this.tableLinks.UrlColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'Url' in table 'Links' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableLinks.UrlColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string LongLabel
			{
				get
				{
					try
					{
						return (string)this[this.tableLinks.LongLabelColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'LongLabel' in table 'Links' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableLinks.LongLabelColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			internal LinksRow(DataRowBuilder rb) : base(rb)
			{
				this.tableLinks = (PortalWebAppDataSet.LinksDataTable)this.Table;
			}

			[DebuggerNonUserCode]
			public bool IsLinkIdNull()
			{
				return this.IsNull(this.tableLinks.LinkIdColumn);
			}

			[DebuggerNonUserCode]
			public bool IsLabelNull()
			{
				return this.IsNull(this.tableLinks.LabelColumn);
			}

			[DebuggerNonUserCode]
			public bool IsUrlNull()
			{
				return this.IsNull(this.tableLinks.UrlColumn);
			}

			[DebuggerNonUserCode]
			public bool IsLongLabelNull()
			{
				return this.IsNull(this.tableLinks.LongLabelColumn);
			}

			[DebuggerNonUserCode]
			public void SetLinkIdNull()
			{
				this[this.tableLinks.LinkIdColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetLabelNull()
			{
				this[this.tableLinks.LabelColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetUrlNull()
			{
				this[this.tableLinks.UrlColumn] = Convert.DBNull;
			}

			[DebuggerNonUserCode]
			public void SetLongLabelNull()
			{
				this[this.tableLinks.LongLabelColumn] = Convert.DBNull;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), Serializable, XmlSchemaProvider("GetTypedTableSchema")]
		public class UserAccessDataTable : TypedTableBase<UserAccessRow>
		{
			private DataColumn columnHostId;

			private DataColumn columnUserName;

			private UserAccessRowChangeEventHandler userAccessRowChanging;

			private UserAccessRowChangeEventHandler userAccessRowChanged;

			private UserAccessRowChangeEventHandler userAccessRowDeleting;

			private UserAccessRowChangeEventHandler userAccessRowDeleted;

			public event UserAccessRowChangeEventHandler UserAccessRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.userAccessRowChanging += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.userAccessRowChanging -= value;
				}
			}

			public event UserAccessRowChangeEventHandler UserAccessRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.userAccessRowChanged += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.userAccessRowChanged -= value;
				}
			}

			public event UserAccessRowChangeEventHandler UserAccessRowDeleting
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.userAccessRowDeleting += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.userAccessRowDeleting -= value;
				}
			}

			public event UserAccessRowChangeEventHandler UserAccessRowDeleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.userAccessRowDeleted += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.userAccessRowDeleted -= value;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn HostIdColumn
			{
				get
				{
					return this.columnHostId;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn UserNameColumn
			{
				get
				{
					return this.columnUserName;
				}
			}

			[Browsable(false), DebuggerNonUserCode]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			[DebuggerNonUserCode]
			public UserAccessRow this[int index]
			{
				get
				{
					return (UserAccessRow)this.Rows[index];
				}
			}

			[DebuggerNonUserCode]
			public UserAccessDataTable()
			{
				this.TableName = "UserAccess";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode]
			internal UserAccessDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode]
			protected UserAccessDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[DebuggerNonUserCode]
			public void AddUserAccessRow(UserAccessRow row)
			{
				this.Rows.Add(row);
			}

			[DebuggerNonUserCode]
			public UserAccessRow AddUserAccessRow(int HostId, string UserName)
			{
				UserAccessRow userAccessRow = (UserAccessRow)this.NewRow();
				userAccessRow.ItemArray = new object[] { HostId, UserName };
				this.Rows.Add(userAccessRow);
				return userAccessRow;
			}

			[DebuggerNonUserCode]
			public override DataTable Clone()
			{
				PortalWebAppDataSet.UserAccessDataTable clone = (PortalWebAppDataSet.UserAccessDataTable)base.Clone();
				clone.InitVars();
				return clone;
			}

			[DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new UserAccessDataTable();
			}

			[DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnHostId = base.Columns["HostId"];
				this.columnUserName = base.Columns["UserName"];
			}

			[DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnHostId = new DataColumn("HostId", typeof(int), null, MappingType.Element);
				base.Columns.Add(this.columnHostId);
				this.columnUserName = new DataColumn("UserName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnUserName);
				this.columnHostId.AllowDBNull = false;
				this.columnUserName.AllowDBNull = false;
				this.columnUserName.MaxLength = 128;
			}

			[DebuggerNonUserCode]
			public UserAccessRow NewUserAccessRow()
			{
				return (UserAccessRow)this.NewRow();
			}

			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UserAccessRow(builder);
			}

			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(UserAccessRow);
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.userAccessRowChanged != null)
				{
					this.userAccessRowChanged(this, new UserAccessRowChangeEvent((UserAccessRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.userAccessRowChanging != null)
				{
					this.userAccessRowChanging(this, new UserAccessRowChangeEvent((UserAccessRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.userAccessRowDeleted != null)
				{
					this.userAccessRowDeleted(this, new UserAccessRowChangeEvent((UserAccessRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.userAccessRowDeleting != null)
				{
					this.userAccessRowDeleting(this, new UserAccessRowChangeEvent((UserAccessRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			public void RemoveUserAccessRow(UserAccessRow row)
			{
				this.Rows.Remove(row);
			}

			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
				{
					Namespace = "http://www.w3.org/2001/XMLSchema",
					MinOccurs = new decimal(0),
					MaxOccurs = decimal.MaxValue,
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny()
				{
					Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
					MinOccurs = new decimal(1),
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny1);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute()
				{
					Name = "namespace",
					FixedValue = portalWebAppDataSet.Namespace
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute()
				{
					Name = "tableTypeName",
					FixedValue = "UserAccessDataTable"
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream1 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema current = (XmlSchema)enumerator.Current;
							memoryStream1.SetLength(0L);
							current.Write(memoryStream1);
							if (memoryStream.Length == memoryStream1.Length)
							{
								memoryStream.Position = 0L;
								memoryStream1.Position = 0L;
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
								{
								}
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream1 != null)
						{
							memoryStream1.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class UserAccessRow : DataRow
		{
			private UserAccessDataTable tableUserAccess;

			[DebuggerNonUserCode]
			public int HostId
			{
				get
				{
					return (int)this[this.tableUserAccess.HostIdColumn];
				}
				set
				{
					this[this.tableUserAccess.HostIdColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string UserName
			{
				get
				{
					return (string)this[this.tableUserAccess.UserNameColumn];
				}
				set
				{
					this[this.tableUserAccess.UserNameColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			internal UserAccessRow(DataRowBuilder rb) : base(rb)
			{
				this.tableUserAccess = (PortalWebAppDataSet.UserAccessDataTable)this.Table;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), Serializable, XmlSchemaProvider("GetTypedTableSchema")]
		public class UsersDataTable : TypedTableBase<UsersRow>
		{
			private DataColumn columnUserName;

			private DataColumn columnLogoImage;

			private UsersRowChangeEventHandler usersRowChanging;

			private UsersRowChangeEventHandler usersRowChanged;

			private UsersRowChangeEventHandler usersRowDeleting;

			private UsersRowChangeEventHandler usersRowDeleted;

			public event UsersRowChangeEventHandler UsersRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.usersRowChanging += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.usersRowChanging -= value;
				}
			}

			public event UsersRowChangeEventHandler UsersRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.usersRowChanged += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.usersRowChanged -= value;
				}
			}

			public event UsersRowChangeEventHandler UsersRowDeleting
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.usersRowDeleting += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.usersRowDeleting -= value;
				}
			}

			public event UsersRowChangeEventHandler UsersRowDeleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.usersRowDeleted += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.usersRowDeleted -= value;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn UserNameColumn
			{
				get
				{
					return this.columnUserName;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn LogoImageColumn
			{
				get
				{
					return this.columnLogoImage;
				}
			}

			[Browsable(false), DebuggerNonUserCode]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			[DebuggerNonUserCode]
			public UsersRow this[int index]
			{
				get
				{
					return (UsersRow)this.Rows[index];
				}
			}

			[DebuggerNonUserCode]
			public UsersDataTable()
			{
				this.TableName = "Users";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode]
			internal UsersDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode]
			protected UsersDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[DebuggerNonUserCode]
			public void AddUsersRow(UsersRow row)
			{
				this.Rows.Add(row);
			}

			[DebuggerNonUserCode]
			public UsersRow AddUsersRow(string UserName, string LogoImage)
			{
				UsersRow usersRow = (UsersRow)this.NewRow();
				usersRow.ItemArray = new object[] { UserName, LogoImage };
				this.Rows.Add(usersRow);
				return usersRow;
			}

			[DebuggerNonUserCode]
			public override DataTable Clone()
			{
				PortalWebAppDataSet.UsersDataTable clone = (PortalWebAppDataSet.UsersDataTable)base.Clone();
				clone.InitVars();
				return clone;
			}

			[DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new UsersDataTable();
			}

			[DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnUserName = base.Columns["UserName"];
				this.columnLogoImage = base.Columns["LogoImage"];
			}

			[DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnUserName = new DataColumn("UserName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnUserName);
				this.columnLogoImage = new DataColumn("LogoImage", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnLogoImage);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnUserName }, false));
				this.columnUserName.AllowDBNull = false;
				this.columnUserName.Unique = true;
				this.columnUserName.MaxLength = 128;
				this.columnLogoImage.MaxLength = 128;
			}

			[DebuggerNonUserCode]
			public UsersRow NewUsersRow()
			{
				return (UsersRow)this.NewRow();
			}

			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UsersRow(builder);
			}

			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(UsersRow);
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.usersRowChanged != null)
				{
					this.usersRowChanged(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.usersRowChanging != null)
				{
					this.usersRowChanging(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.usersRowDeleted != null)
				{
					this.usersRowDeleted(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.usersRowDeleting != null)
				{
					this.usersRowDeleting(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			public void RemoveUsersRow(UsersRow row)
			{
				this.Rows.Remove(row);
			}

			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				PortalWebAppDataSet portalWebAppDataSet = new PortalWebAppDataSet();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny()
				{
					Namespace = "http://www.w3.org/2001/XMLSchema",
					MinOccurs = new decimal(0),
					MaxOccurs = decimal.MaxValue,
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny()
				{
					Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
					MinOccurs = new decimal(1),
					ProcessContents = XmlSchemaContentProcessing.Lax
				};
				xmlSchemaSequence.Items.Add(xmlSchemaAny1);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute()
				{
					Name = "namespace",
					FixedValue = portalWebAppDataSet.Namespace
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute()
				{
					Name = "tableTypeName",
					FixedValue = "UsersDataTable"
				};
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = portalWebAppDataSet.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream1 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema current = (XmlSchema)enumerator.Current;
							memoryStream1.SetLength(0L);
							current.Write(memoryStream1);
							if (memoryStream.Length == memoryStream1.Length)
							{
								memoryStream.Position = 0L;
								memoryStream1.Position = 0L;
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream1.ReadByte())
								{
								}
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream1 != null)
						{
							memoryStream1.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class UsersRow : DataRow
		{
			private UsersDataTable tableUsers;

			[DebuggerNonUserCode]
			public string UserName
			{
				get
				{
					return (string)this[this.tableUsers.UserNameColumn];
				}
				set
				{
					this[this.tableUsers.UserNameColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			public string LogoImage
			{
				get
				{
					try
					{
						return (string)this[this.tableUsers.LogoImageColumn];
					}
					catch (InvalidCastException exception)
					{
						throw new StrongTypingException("The value for column 'LogoImage' in table 'Users' is DBNull.", exception);
					}
				}
				set
				{
					this[this.tableUsers.LogoImageColumn] = value;
				}
			}

			[DebuggerNonUserCode]
			internal UsersRow(DataRowBuilder rb) : base(rb)
			{
				this.tableUsers = (PortalWebAppDataSet.UsersDataTable)this.Table;
			}

			[DebuggerNonUserCode]
			public bool IsLogoImageNull()
			{
				return this.IsNull(this.tableUsers.LogoImageColumn);
			}

			[DebuggerNonUserCode]
			public void SetLogoImageNull()
			{
				this[this.tableUsers.LogoImageColumn] = Convert.DBNull;
			}
		}
	}
}
