/*
 * Maps rows of the tab_rfidscan_temp table to objects through the Dos.ORM Entity base class. Each
 * property wraps a private field, and its setter passes the database column name to the base
 * through OnPropertyValueChange before storing the value. The nested Fields class supplies one
 * static Field per column for building queries. GetFields and GetValues hand the base two arrays
 * in matching order, so the column at each index lines up with the value at the same index. Id
 * serves as both the identity column and the only primary key.
 */
using System; 
using Dos.ORM;

namespace DalreNo{

	/// <summary>
	/// tab_rfidscan_temp:Entity
	/// </summary>
	[Serializable]
	[Table("tab_rfidscan_temp")]
	public class tab_rfidscan_temp: Entity
	{
		/// <summary>
		/// Names Id as the identity column; GetPrimaryKeyFields returns the same Fields.Id as its
		/// only key, so identity and key are one column.
		/// </summary>
		public override Field GetIdentityField()
		{
			return Fields.Id;
		}

		/// <summary>
		/// Backing field for the id column; as a non-nullable int it holds 0 on a new instance
		/// until assigned.
		/// </summary>
		private			int	_id;
		/// <summary>
		/// 自增主键
		/// </summary>
		[FieldAttribute("id")]
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				// The change is reported before the field is written and without comparing against
				// the old value, so assigning an unchanged value still reports the id column.
				base.OnPropertyValueChange("id");
				_id = value;
			}
		}

		private			string	_taskId;
		/// <summary>
		/// 任务ID
		/// </summary>
		[FieldAttribute("taskId")]
		public string taskId
		{
			get
			{
				return _taskId;
			}
			set
			{
				base.OnPropertyValueChange("taskId");
				_taskId = value;
			}
		}

		/// <summary>
		/// The property is named Rfid but maps to the lowercase column rfid; the matching
		/// descriptor is Fields.rfid.
		/// </summary>
		private			string	_rfid;
		/// <summary>
		/// 物流卡芯片编码
		/// </summary>
		[FieldAttribute("rfid")]
		public string Rfid
		{
			get
			{
				return _rfid;
			}
			set
			{
				base.OnPropertyValueChange("rfid");
				_rfid = value;
			}
		}

		private			string	_package;
		/// <summary>
		/// 条码
		/// </summary>
		[FieldAttribute("package")]
		public string package
		{
			get
			{
				return _package;
			}
			set
			{
				base.OnPropertyValueChange("package");
				_package = value;
			}
		}

		/// <summary>
		/// The scan time is held as text; the entity neither parses nor checks its format.
		/// </summary>
		private			string	_scanTime;
		[FieldAttribute("scanTime")]
        public string scanTime
		{
			get
			{
				return _scanTime;
			}
			set
			{
				base.OnPropertyValueChange("scanTime");
				_scanTime = value;
			}
		}

		private			string	_deviceId;
		/// <summary>
		/// 设备ID
		/// </summary>
		[FieldAttribute("deviceId")]
        public string deviceId
		{
			get
			{
				return _deviceId;
			}
			set
			{
				base.OnPropertyValueChange("deviceId");
				_deviceId = value;
			}
		}

		private			string	_scanManId;
		/// <summary>
		/// 扫描人员ID
		/// </summary>
		[FieldAttribute("scanManId")]
        public string scanManId
		{
			get
			{
				return _scanManId;
			}
			set
			{
				base.OnPropertyValueChange("scanManId");
				_scanManId = value;
			}
		}

		private			string	_scanSite;
		/// <summary>
		/// 扫描网点ID
		/// </summary>
		[FieldAttribute("scanSite")]
        public string scanSite
		{
			get
			{
				return _scanSite;
			}
			set
			{
				base.OnPropertyValueChange("scanSite");
				_scanSite = value;
			}
		}

		private			string	_scanSiteName;
		/// <summary>
		/// 扫描网点名称
		/// </summary>
		[FieldAttribute("scanSiteName")]
        public string scanSiteName
		{
			get
			{
				return _scanSiteName;
			}
			set
			{
				base.OnPropertyValueChange("scanSiteName");
				_scanSiteName = value;
			}
		}

		private			string	_relationSite;
		/// <summary>
		/// 关联网点ID
		/// </summary>
		[FieldAttribute("relationSite")]
        public string relationSite
		{
			get
			{
				return _relationSite;
			}
			set
			{
				base.OnPropertyValueChange("relationSite");
				_relationSite = value;
			}
		}

		private			string	_relationSiteName;
		/// <summary>
		/// 关联网点名称
		/// </summary>
		[FieldAttribute("relationSiteName")]
        public string relationSiteName
		{
			get
			{
				return _relationSiteName;
			}
			set
			{
				base.OnPropertyValueChange("relationSiteName");
				_relationSiteName = value;
			}
		}

		private			string	_scanType;
		/// <summary>
		/// 扫描类型
		/// </summary>
		[FieldAttribute("scanType")]
		public string scanType
		{
			get
			{
				return _scanType;
			}
			set
			{
				base.OnPropertyValueChange("scanType");
				_scanType = value;
			}
		}

		/// <summary>
		/// The upload state is a string, not a bool, so its values are whatever callers write.
		/// </summary>
		private			string	_upLoaded;
		/// <summary>
		/// 是否上传
		/// </summary>
		[FieldAttribute("upLoaded")]
		public string upLoaded
		{
			get
			{
				return _upLoaded;
			}
			set
			{
				base.OnPropertyValueChange("upLoaded");
				_upLoaded = value;
			}
		}

		/// <summary>
		/// Held as text like scanTime, with no parsing in the entity.
		/// </summary>
		private			string	_upTime;
		/// <summary>
		/// 上传时间
		/// </summary>
		[FieldAttribute("upTime")]
        public string upTime
		{
			get
			{
				return _upTime;
			}
			set
			{
				base.OnPropertyValueChange("upTime");
				_upTime = value;
			}
		}

		private			string	_systemSN;
		[FieldAttribute("systemSN")]
		public string systemSN
		{
			get
			{
				return _systemSN;
			}
			set
			{
				base.OnPropertyValueChange("systemSN");
				_systemSN = value;
			}
		}

		/// <summary>
		/// Backing field for the del column, exposed under the property name DeleteFlag; a new
		/// instance holds 0.
		/// </summary>
		private			int	_del;
		/// <summary>
		/// 删除
		/// </summary>
		[FieldAttribute("del")]
		public int DeleteFlag
		{
			get
			{
				return _del;
			}
			set
			{
				// The setter passes the column name del rather than the property name, as every
				// setter here passes the column name.
				base.OnPropertyValueChange("del");
				_del = value;
			}
		}

		private			string	_heapNumber;
		[FieldAttribute("heapNumber")]
		public string heapNumber
		{
			get
			{
				return _heapNumber;
			}
			set
			{
				base.OnPropertyValueChange("heapNumber");
				_heapNumber = value;
			}
		}

		/// <summary>
		/// Nullable, so a row can carry no group number, unlike the int fields Id and DeleteFlag.
		/// </summary>
		private			int?	_groupNumber;
		[FieldAttribute("groupNumber")]
        public int? groupNumber
		{
			get
			{
				return _groupNumber;
			}
			set
			{
				base.OnPropertyValueChange("groupNumber");
				_groupNumber = value;
			}
		}

		/// <summary>
		/// Columns Column_1 to Column_9 are exposed as SpareText1 to SpareText9; their setters
		/// report Column_n, not the property name.
		/// </summary>
		private			string	_Column_1;
		[FieldAttribute("Column_1")]
		public string SpareText1
		{
			get
			{
				return _Column_1;
			}
			set
			{
				base.OnPropertyValueChange("Column_1");
				_Column_1 = value;
			}
		}

		private			string	_Column_2;
		[FieldAttribute("Column_2")]
		public string SpareText2
		{
			get
			{
				return _Column_2;
			}
			set
			{
				base.OnPropertyValueChange("Column_2");
				_Column_2 = value;
			}
		}

		private			string	_Column_3;
		[FieldAttribute("Column_3")]
		public string SpareText3
		{
			get
			{
				return _Column_3;
			}
			set
			{
				base.OnPropertyValueChange("Column_3");
				_Column_3 = value;
			}
		}

		private			string	_Column_4;
		[FieldAttribute("Column_4")]
		public string SpareText4
		{
			get
			{
				return _Column_4;
			}
			set
			{
				base.OnPropertyValueChange("Column_4");
				_Column_4 = value;
			}
		}

		private			string	_Column_5;
		[FieldAttribute("Column_5")]
		public string SpareText5
		{
			get
			{
				return _Column_5;
			}
			set
			{
				base.OnPropertyValueChange("Column_5");
				_Column_5 = value;
			}
		}

		private			string	_Column_6;
		[FieldAttribute("Column_6")]
		public string SpareText6
		{
			get
			{
				return _Column_6;
			}
			set
			{
				base.OnPropertyValueChange("Column_6");
				_Column_6 = value;
			}
		}

		private			string	_Column_7;
		[FieldAttribute("Column_7")]
		public string SpareText7
		{
			get
			{
				return _Column_7;
			}
			set
			{
				base.OnPropertyValueChange("Column_7");
				_Column_7 = value;
			}
		}

		private			string	_Column_8;
		[FieldAttribute("Column_8")]
		public string SpareText8
		{
			get
			{
				return _Column_8;
			}
			set
			{
				base.OnPropertyValueChange("Column_8");
				_Column_8 = value;
			}
		}

		private			string	_Column_9;
		[FieldAttribute("Column_9")]
		public string SpareText9
		{
			get
			{
				return _Column_9;
			}
			set
			{
				base.OnPropertyValueChange("Column_9");
				_Column_9 = value;
			}
		}

		/// <summary>
		/// The ColumnM_1 and ColumnM_2 columns surface as SpareMemo1 and SpareMemo2.
		/// </summary>
		private			string	_ColumnM_1;
		[FieldAttribute("ColumnM_1")]
		public string SpareMemo1
		{
			get
			{
				return _ColumnM_1;
			}
			set
			{
				base.OnPropertyValueChange("ColumnM_1");
				_ColumnM_1 = value;
			}
		}

		private			string	_ColumnM_2;
		[FieldAttribute("ColumnM_2")]
		public string SpareMemo2
		{
			get
			{
				return _ColumnM_2;
			}
			set
			{
				base.OnPropertyValueChange("ColumnM_2");
				_ColumnM_2 = value;
			}
		}

		/// <summary>
		/// ColumnL_1 and ColumnL_2 are exposed as SpareLong properties but typed as string, so the
		/// entity does no numeric conversion.
		/// </summary>
		private			string	_ColumnL_1;
		[FieldAttribute("ColumnL_1")]
		public string SpareLong1
		{
			get
			{
				return _ColumnL_1;
			}
			set
			{
				base.OnPropertyValueChange("ColumnL_1");
				_ColumnL_1 = value;
			}
		}

		private			string	_ColumnL_2;
		[FieldAttribute("ColumnL_2")]
		public string SpareLong2
		{
			get
			{
				return _ColumnL_2;
			}
			set
			{
				base.OnPropertyValueChange("ColumnL_2");
				_ColumnL_2 = value;
			}
		}

		/// <summary>
		/// Nullable int spare columns ColumnI_1 and ColumnI_2, exposed as SpareInt1 and SpareInt2.
		/// </summary>
		private			int?	_ColumnI_1;
		[FieldAttribute("ColumnI_1")]
		public int? SpareInt1
		{
			get
			{
				return _ColumnI_1;
			}
			set
			{
				base.OnPropertyValueChange("ColumnI_1");
				_ColumnI_1 = value;
			}
		}

		private			int?	_ColumnI_2;
		[FieldAttribute("ColumnI_2")]
		public int? SpareInt2
		{
			get
			{
				return _ColumnI_2;
			}
			set
			{
				base.OnPropertyValueChange("ColumnI_2");
				_ColumnI_2 = value;
			}
		}

		/// <summary>
		/// ColumnD_1 and ColumnD_2 are exposed as SpareDecimal properties but hold double?, not
		/// decimal.
		/// </summary>
		private			double?	_ColumnD_1;
		[FieldAttribute("ColumnD_1")]
		public double? SpareDecimal1
		{
			get
			{
				return _ColumnD_1;
			}
			set
			{
				base.OnPropertyValueChange("ColumnD_1");
				_ColumnD_1 = value;
			}
		}

		private			double?	_ColumnD_2;
		[FieldAttribute("ColumnD_2")]
		public double? SpareDecimal2
		{
			get
			{
				return _ColumnD_2;
			}
			set
			{
				base.OnPropertyValueChange("ColumnD_2");
				_ColumnD_2 = value;
			}
		}
		/// <summary>
		/// Builds a new array on each call holding only Fields.Id, so the primary key is a single
		/// column.
		/// </summary>
		public override Field[] GetPrimaryKeyFields()
        {
            return new Field[] {
			Fields.Id				};
        }
		/// <summary>
		/// Lists all 35 columns in the same order as GetValues, entry for entry: index 0 is
		/// Fields.Id there and _id here, and index 15 is Fields.del against _del. A column added to
		/// one array must go at the same index in the other, or every later value pairs with the
		/// wrong column.
		/// </summary>
		public override Field[] GetFields()
		{
			return new Field[]{
				Fields.Id,
				Fields.taskId,
				Fields.rfid,
				Fields.package,
				Fields.scanTime,
				Fields.deviceId,
				Fields.scanManId,
				Fields.scanSite,
				Fields.scanSiteName,
				Fields.relationSite,
				Fields.relationSiteName,
				Fields.scanType,
				Fields.upLoaded,
				Fields.upTime,
				Fields.systemSN,
				Fields.del,
				Fields.heapNumber,
				Fields.groupNumber,
				Fields.SpareText1,
				Fields.SpareText2,
				Fields.SpareText3,
				Fields.SpareText4,
				Fields.SpareText5,
				Fields.SpareText6,
				Fields.SpareText7,
				Fields.SpareText8,
				Fields.SpareText9,
				Fields.SpareMemo1,
				Fields.SpareMemo2,
				Fields.SpareLong1,
				Fields.SpareLong2,
				Fields.SpareInt1,
				Fields.SpareInt2,
				Fields.SpareDecimal1,
				Fields.SpareDecimal2			};
		}
		/// <summary>
		/// Reads the private fields directly rather than through the properties, so no change is
		/// reported. Value types such as _id and _del are boxed into the object array, and a null
		/// nullable field such as _groupNumber becomes a null entry.
		/// </summary>
		public override object[] GetValues()
		{
            return new object[]{
				this._id,
				this._taskId,
				this._rfid,
				this._package,
				this._scanTime,
				this._deviceId,
				this._scanManId,
				this._scanSite,
				this._scanSiteName,
				this._relationSite,
				this._relationSiteName,
				this._scanType,
				this._upLoaded,
				this._upTime,
				this._systemSN,
				this._del,
				this._heapNumber,
				this._groupNumber,
				this._Column_1,
				this._Column_2,
				this._Column_3,
				this._Column_4,
				this._Column_5,
				this._Column_6,
				this._Column_7,
				this._Column_8,
				this._Column_9,
				this._ColumnM_1,
				this._ColumnM_2,
				this._ColumnL_1,
				this._ColumnL_2,
				this._ColumnI_1,
				this._ColumnI_2,
				this._ColumnD_1,
				this._ColumnD_2			};
		}
		/// <summary>
		/// Returns true unconditionally for the base class's V1_10_5_6_Plus query.
		/// </summary>
		public override bool V1_10_5_6_Plus()
		{
			return true;
		}
        /// <summary>
        /// Static descriptors, one per column plus All. Each names a database column and the table,
        /// so queries built from them use column names such as del and Column_1 even where the
        /// property is called DeleteFlag or SpareText1.
        /// </summary>
        public class Fields
        {
	        /// <summary>
	        /// The column name * stands for every column of the table, for select-all queries.
	        /// </summary>
	        public static readonly Field All = new Field("*","tab_rfidscan_temp"); 
            
	        ///<summary>
	        ///自增主键
	        ///</summary>
	        public static readonly Field Id = new Field("id","tab_rfidscan_temp",""); 
	        
	        ///<summary>
	        ///任务ID
	        ///</summary>
	        public static readonly Field taskId = new Field("taskId","tab_rfidscan_temp",""); 
	        
	        ///<summary>
	        ///物流卡芯片编码
	        ///</summary>
	        public static readonly Field rfid = new Field("rfid","tab_rfidscan_temp","rfid芯片号"); 
	        
	        ///<summary>
	        ///条码
	        ///</summary>
	        public static readonly Field package = new Field("package","tab_rfidscan_temp",""); 
	        
	        /// <summary>
	        /// The third constructor argument is a text label; it is filled here but empty for
	        /// columns such as systemSN, heapNumber and the spare columns.
	        /// </summary>
	        public static readonly Field scanTime = new Field("scanTime","tab_rfidscan_temp","扫描时间"); 
	        
	        ///<summary>
	        ///设备ID
	        ///</summary>
	        public static readonly Field deviceId = new Field("deviceId","tab_rfidscan_temp","设备id"); 
	        
	        ///<summary>
	        ///扫描人员ID
	        ///</summary>
	        public static readonly Field scanManId = new Field("scanManId","tab_rfidscan_temp","扫描人id"); 
	        
	        ///<summary>
	        ///扫描网点ID
	        ///</summary>
	        public static readonly Field scanSite = new Field("scanSite","tab_rfidscan_temp","扫描网点号"); 
	        
	        ///<summary>
	        ///扫描网点名称
	        ///</summary>
	        public static readonly Field scanSiteName = new Field("scanSiteName","tab_rfidscan_temp","扫描网点名称"); 
	        
	        ///<summary>
	        ///关联网点ID
	        ///</summary>
	        public static readonly Field relationSite = new Field("relationSite","tab_rfidscan_temp","目的网点号"); 
	        
	        ///<summary>
	        ///关联网点名称
	        ///</summary>
	        public static readonly Field relationSiteName = new Field("relationSiteName","tab_rfidscan_temp","目的网点名称"); 
	        
	        ///<summary>
	        ///扫描类型
	        ///</summary>
	        public static readonly Field scanType = new Field("scanType","tab_rfidscan_temp","扫描类型"); 
	        
	        ///<summary>
	        ///是否上传
	        ///</summary>
	        public static readonly Field upLoaded = new Field("upLoaded","tab_rfidscan_temp","上传状态"); 
	        
	        ///<summary>
	        ///上传时间
	        ///</summary>
	        public static readonly Field upTime = new Field("upTime","tab_rfidscan_temp","上传状态"); 
	        
	        /// <summary>
	        /// The empty label matches the property's lack of a summary comment; only the column
	        /// and table names are set.
	        /// </summary>
	        public static readonly Field systemSN = new Field("systemSN","tab_rfidscan_temp",""); 
	        
	        ///<summary>
	        ///删除
	        ///</summary>
	        public static readonly Field del = new Field("del","tab_rfidscan_temp","删除状态"); 
	        
	        public static readonly Field heapNumber = new Field("heapNumber","tab_rfidscan_temp",""); 
	        
	        /// <summary>
	        /// Unlike heapNumber just above, this descriptor carries a label.
	        /// </summary>
	        public static readonly Field groupNumber = new Field("groupNumber","tab_rfidscan_temp","捆数"); 
	        
	        /// <summary>
	        /// The spare descriptors keep the entity's Spare property names but point at the
	        /// Column_n, ColumnM_n, ColumnL_n, ColumnI_n and ColumnD_n database columns.
	        /// </summary>
	        public static readonly Field SpareText1 = new Field("Column_1","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText2 = new Field("Column_2","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText3 = new Field("Column_3","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText4 = new Field("Column_4","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText5 = new Field("Column_5","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText6 = new Field("Column_6","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText7 = new Field("Column_7","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText8 = new Field("Column_8","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareText9 = new Field("Column_9","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareMemo1 = new Field("ColumnM_1","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareMemo2 = new Field("ColumnM_2","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareLong1 = new Field("ColumnL_1","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareLong2 = new Field("ColumnL_2","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareInt1 = new Field("ColumnI_1","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareInt2 = new Field("ColumnI_2","tab_rfidscan_temp",""); 
	        
	        public static readonly Field SpareDecimal1 = new Field("ColumnD_1","tab_rfidscan_temp",""); 
	        
	        /// <summary>
	        /// The last descriptor, matching the final entry of both GetFields and GetValues.
	        /// </summary>
	        public static readonly Field SpareDecimal2 = new Field("ColumnD_2","tab_rfidscan_temp",""); 
            
        }

  }
}
