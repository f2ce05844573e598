/*
 * Defines the MtEvents entity and its table mapping. CTableMtEvents lists six column descriptors
 * and requests FullMemCash caching, and MtEvents holds one row whose properties are XML
 * attributes. Every property except id writes through SetProperty from the BObject base, while id
 * is a plain auto-property.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
	public class CTableMtEvents : CTable<MtEvents, CDatabaseLantania>
	{
		private Dataset.FieldDescription[]	_fd = null;
        private CTableMtEvents() { }
        public CTableMtEvents(CDatabaseLantania db)
            : base(db)
		{
			this.IsChangesLog = false;
		}

        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(MtEvents), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Name is the only column here marked Empty rather than Nullable, which matches the
        /// empty-string default of _name in the entity.
        /// </summary>
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(MtEvents), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);
		public Dataset.FieldDescription	SMSHeader = new Dataset.FieldDescription(typeof(MtEvents), "SMSHeader", "string", 20, Dataset.FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// The three flag columns are declared as strings, not bools, so the entity exposes them as
		/// string properties.
		/// </summary>
		public Dataset.FieldDescription	GPRSFlag = new Dataset.FieldDescription(typeof(MtEvents), "GPRSFlag", "string", 3, Dataset.FieldDescription.fieldProp.Nullable);
		public Dataset.FieldDescription	SMSFlag = new Dataset.FieldDescription(typeof(MtEvents), "SMSFlag", "string", 3, Dataset.FieldDescription.fieldProp.Nullable);
		public Dataset.FieldDescription	PictureFlag = new Dataset.FieldDescription(typeof(MtEvents), "PictureFlag", "string", 3, Dataset.FieldDescription.fieldProp.Nullable);

		public override Dataset.FieldDescription[] GetFieldsDescription()
		{
			if (_fd == null) 
			{
				_fd = new Dataset.FieldDescription[] { 
					id,
					Name,
					SMSHeader,
					GPRSFlag,
					SMSFlag,
					PictureFlag,
                    };
			}

			return _fd;
		}

        
        
        public override Dataset.CasheType GetCashType() {
            return Dataset.CasheType.FullMemCash;
        }
	}

	public class MtEvents : BObject, B1Object
	{
		public MtEvents()
		{
		}

		/// <summary>
		/// Passes the owning table to BObject. The public parameterless constructor is what
		/// XmlSerializer needs to create instances.
		/// </summary>
		public MtEvents(CTableMtEvents t)
			: base(t)
		{
		}

		/// <summary>
		/// Starts as an empty string, while the other text fields start as null.
		/// </summary>
		private string _name = "";
		private string _sMSHeader;
		private string _gPRSFlag;
		private string _sMSFlag;
		private string _pictureFlag;

		/// <summary>
		/// Not routed through SetProperty, unlike the other properties.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public int id { get; set; }

		[System.Xml.Serialization.XmlAttribute()]
		public string Name
		{
			get { return _name; }
			set { SetProperty(ref _name, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public string SMSHeader
		{
			get { return _sMSHeader; }
			set { SetProperty(ref _sMSHeader, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public string GPRSFlag
		{
			get { return _gPRSFlag; }
			set { SetProperty(ref _gPRSFlag, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public string SMSFlag
		{
			get { return _sMSFlag; }
			set { SetProperty(ref _sMSFlag, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public string PictureFlag
		{
			get { return _pictureFlag; }
			set { SetProperty(ref _pictureFlag, value); }
		}
	}
}
