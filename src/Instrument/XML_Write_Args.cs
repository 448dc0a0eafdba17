/*
 * Holds one queued XML write: the callback to run and the two objects that XML_Write's worker
 * passes to it, in the order Object1, Object2.
 */
using System;

namespace Instrument
{
    public class XML_Write_Args : EventArgs
    {
        private object mObject1;
        private object mObject2;
        private Delegate_XML_Write mFunction;


        /// <summary>
        /// Nulls are accepted here; XML_Write builds its placeholder this way.
        /// </summary>
        public XML_Write_Args(Delegate_XML_Write function, object object1, object object2)
        {
            Function = function;
            Object1 = object1;
            Object2 = object2;
        }


        #region Public Properties

        public object Object1
        {
            get { return mObject1; }
            set { mObject1 = value; }
        }

        public object Object2
        {
            get { return mObject2; }
            set { mObject2 = value; }
        }

        public Delegate_XML_Write Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        #endregion
    }
}
