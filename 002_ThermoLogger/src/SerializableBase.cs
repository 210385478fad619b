/*
 * Abstract cloneable base that gives each new instance an ObjectName from a shared counter, such
 * as "serializeableBaseObject_0", then "_1", and an empty Infotext.
 */
using System;

namespace ThermoLogger
{
	public abstract class SerializableBase : ICloneable
	{
		static uint _serializeableObjectNameCount = 0;

		protected SerializableBase()
		{
			ObjectName = String.Format("serializeableBaseObject_{0}", _serializeableObjectNameCount++);
		}


		#region ICloneable Members

		public abstract object Clone();

		#endregion


		// member
		public string ObjectName = null;
		public string Infotext = "";
	}
}
