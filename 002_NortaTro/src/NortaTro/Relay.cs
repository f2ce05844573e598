/*
 * Maps relay rows, each tied to a device by DeviceId and carrying an optional Address, with
 * NowCash caching and no changes log. Relay adds a Device property that resolves the id through
 * the owning database's Device table.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
	public class CTableRelay : CTable<Relay, CDatabaseLantania>
	{		
		private Dataset.FieldDescription[]	_fd = null;
        private CTableRelay() { }
        public CTableRelay(CDatabaseLantania db)
            : base(db)
		{
			this.IsChangesLog = false;
		}

        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Relay), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Marked ForeignKey, and the Relay.Device property is what follows it.
		/// </summary>
		public Dataset.FieldDescription	DeviceId = new Dataset.FieldDescription(typeof(Relay), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
		public Dataset.FieldDescription	Address = new Dataset.FieldDescription(typeof(Relay), "Address", "string", 256, Dataset.FieldDescription.fieldProp.Nullable);

		public override Dataset.FieldDescription[] GetFieldsDescription()
		{
			if (_fd == null) 
			{
				_fd = new Dataset.FieldDescription[] { 
					id,
					DeviceId,
					Address,
                    };
			}

			return _fd;
		}

        
        
        public override Dataset.CasheType GetCashType() {
            return Dataset.CasheType.NowCash;
        }
	}

	public class Relay : BObject, B1Object
	{
		public Relay()
		{
		}

		public Relay(CTableRelay t)
			: base(t)
		{
		}

		private int _deviceId;
		private string _address;

		[System.Xml.Serialization.XmlAttribute()]
		public int id { get; set; }

		[System.Xml.Serialization.XmlAttribute()]
		public int DeviceId
		{
			get { return _deviceId; }
			set { SetProperty(ref _deviceId, value); }
		}

		/// <summary>
		/// Kept out of the XML, so only the numeric DeviceId is serialized.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public Device Device
		{
			// Looked up again on every read from the table the object was created with, so it
			// depends on that table's parentDataBase being a CDatabaseLantania.
			get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
			// Assigning null stores 0. Both branches go through DeviceId, so SetProperty sees the
			// change.
			set { DeviceId = value == null ? 0 : value.id; }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public string Address
		{
			get { return _address; }
			set { SetProperty(ref _address, value); }
		}
	}
}
