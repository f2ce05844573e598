/*
 * Holds small helper types for business objects. BOSaveExeption can show its own message through
 * BObject.ShowErrorMessage. ObjectStateEventArgs carries a read-only new state. ChangedValuesItem
 * records one column change as old and new text.
 */
using System;

namespace Dataset
{
	public class BOSaveExeption : Exception {
		public BOSaveExeption(string msg) :base(msg)  {
		}
		internal void Show() { 
			BObject.ShowErrorMessage(Message);
		}
	} // BOSaveExeption

	// -----------------------
	public class ObjectStateEventArgs
	{
		public ObjectStateEventArgs(BObject.ObjectStateType state) {
			_newState = state;
		}
		private BObject.ObjectStateType _newState;
		public BObject.ObjectStateType NewState {
			get { return _newState; }
		}
	}

	// -----------------------------
	public class ChangedValuesItem
	{
		/// <summary>
		/// Both flags start false and all four strings start empty, never null, until set.
		/// </summary>
		public bool RecordNew = false;
		public bool RecordDelete = false;

		public string TableName = "";
		public string ColumnName = "";

		public string ValueOld = "";
		public string ValueNew = "";
	}
} // namespace Dataset
