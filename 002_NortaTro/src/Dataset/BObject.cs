using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Dataset
{
    /// <summary>
    /// Строка таблицы: хранит своё состояние и значения колонок на момент чтения
    /// </summary>
    public class BObject
    {
        /// <summary>
        /// None, Unchanged and Original are three names of one state: the row matches the database.
        /// </summary>
        public enum ObjectStateType
        {
            None = 0,
            Unchanged = None,
            Original = None,
            Added = 1,
            Changed = 2,
            Deleted = 3,
        }

        [XmlIgnore, NonSerialized]
        public iTable _table;

        /// <summary>
        /// A new row starts as Added; rows read from the database are None.
        /// </summary>
        [XmlIgnore]
        public ObjectStateType _ObjectState = ObjectStateType.Added;

        // Column values as last read or saved, in GetFieldsDescription() order.
        private object[] _original;

        public BObject()
        {
        }

        public BObject(iTable t)
        {
            _table = t;
        }

        [XmlIgnore]
        public virtual ObjectStateType ObjectState
        {
            get { return _ObjectState; }
        }

        /// <summary>
        /// Equal values leave the state alone; an unchanged row becomes Changed.
        /// </summary>
        protected void SetProperty<TV>(ref TV field, TV value)
        {
            if (Equals(field, value)) return;
            field = value;
            if (_ObjectState == ObjectStateType.None) _ObjectState = ObjectStateType.Changed;
        }

        /// <summary>
        /// Inserts, updates or deletes the row as its state says; afterwards it is unchanged.
        /// </summary>
        public virtual void Save2()
        {
            if (_ObjectState == ObjectStateType.None) return;
            try
            {
                _table.Save2(this);
            }
            catch (BOSaveExeption)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new BOSaveExeption(e.Message);
            }
            Loaded();
        }

        public bool SaveTry()
        {
            try
            {
                Save2();
                return true;
            }
            catch (BOSaveExeption e)
            {
                e.Show();
                return false;
            }
        }

        /// <summary>
        /// Returns the row to its values as last read or saved.
        /// </summary>
        public virtual void Rollback()
        {
            if (_original == null) return;
            FieldDescription[] fds = _table.GetFieldsDescription();
            for (int i = 0; i < fds.Length; i++)
                fds[i].PropInfo.SetValue(this, _original[i], null);
            _ObjectState = ObjectStateType.None;
        }

        public virtual string LogRecordName()
        {
            return "";
        }

        public void MarkForDeletion()
        {
            _ObjectState = ObjectStateType.Deleted;
        }

        /// <summary>
        /// One item per ChangesLog column whose value differs from the one last read or saved.
        /// </summary>
        public List<ChangedValuesItem> GetChangedValuesToLog()
        {
            List<ChangedValuesItem> list = new List<ChangedValuesItem>();
            FieldDescription[] fds = _table.GetFieldsDescription();
            for (int i = 0; i < fds.Length; i++)
            {
                if ((fds[i].Properties & FieldDescription.fieldProp.ChangesLog) == 0) continue;
                object oldValue = _original == null ? null : _original[i];
                object newValue = fds[i].PropInfo.GetValue(this, null);
                if (Equals(oldValue, newValue)) continue;
                ChangedValuesItem item = new ChangedValuesItem();
                item.TableName = _table.TableName();
                item.ColumnName = fds[i].Name;
                item.ValueOld = Convert.ToString(oldValue);
                item.ValueNew = Convert.ToString(newValue);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Copies every column of src into this row, which then counts as freshly read.
        /// </summary>
        public void RestoreFrom(BObject src)
        {
            foreach (FieldDescription fd in _table.GetFieldsDescription())
                fd.PropInfo.SetValue(this, fd.PropInfo.GetValue(src, null), null);
            Loaded();
        }

        /// <summary>
        /// Marks the row as matching the database and remembers its column values.
        /// </summary>
        internal void Loaded()
        {
            FieldDescription[] fds = _table.GetFieldsDescription();
            _original = new object[fds.Length];
            for (int i = 0; i < fds.Length; i++)
                _original[i] = fds[i].PropInfo.GetValue(this, null);
            _ObjectState = ObjectStateType.None;
        }

        /// <summary>
        /// A column's value as last read or saved, or its current value for a new row.
        /// </summary>
        internal object OriginalValue(int index)
        {
            FieldDescription fd = _table.GetFieldsDescription()[index];
            return _original == null ? fd.PropInfo.GetValue(this, null) : _original[index];
        }

        /// <summary>
        /// The state, then each column in GetFieldsDescription() order; a value that may be null
        /// is preceded by a presence mark.
        /// </summary>
        public void _write(BinaryWriter bw)
        {
            bw.Write((int)_ObjectState);
            foreach (FieldDescription fd in _table.GetFieldsDescription())
            {
                object v = fd.PropInfo.GetValue(this, null);
                Type t = fd.PropInfo.PropertyType;
                if (t == typeof(int)) bw.Write((int)v);
                else if (t == typeof(bool)) bw.Write((bool)v);
                else if (t == typeof(decimal)) bw.Write((decimal)v);
                else if (t == typeof(DateTime)) bw.Write(((DateTime)v).ToBinary());
                else
                {
                    bw.Write(v != null);
                    if (v == null) continue;
                    if (t == typeof(string)) bw.Write((string)v);
                    else if (t == typeof(decimal?)) bw.Write((decimal)v);
                    else if (t == typeof(DateTime?)) bw.Write(((DateTime)v).ToBinary());
                    else
                    {
                        byte[] data = v as byte[] ?? ImageBytes((Image)v);
                        bw.Write(data.Length);
                        bw.Write(data);
                    }
                }
            }
        }

        public void _read(BinaryReader br)
        {
            ObjectStateType state = (ObjectStateType)br.ReadInt32();
            foreach (FieldDescription fd in _table.GetFieldsDescription())
            {
                Type t = fd.PropInfo.PropertyType;
                object v = null;
                if (t == typeof(int)) v = br.ReadInt32();
                else if (t == typeof(bool)) v = br.ReadBoolean();
                else if (t == typeof(decimal)) v = br.ReadDecimal();
                else if (t == typeof(DateTime)) v = DateTime.FromBinary(br.ReadInt64());
                else if (br.ReadBoolean())
                {
                    if (t == typeof(string)) v = br.ReadString();
                    else if (t == typeof(decimal?)) v = br.ReadDecimal();
                    else if (t == typeof(DateTime?)) v = DateTime.FromBinary(br.ReadInt64());
                    else
                    {
                        byte[] data = br.ReadBytes(br.ReadInt32());
                        v = t == typeof(byte[]) ? (object)data : Image.FromStream(new MemoryStream(data));
                    }
                }
                fd.PropInfo.SetValue(this, v, null);
            }
            Loaded();
            _ObjectState = state;
        }

        /// <summary>
        /// An image column travels and is stored as PNG.
        /// </summary>
        internal static byte[] ImageBytes(Image image)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        internal static void ShowErrorMessage(string message)
        {
            MessageBox.Show(message);
        }
    }
}
