/*
 * Runs queued callbacks one at a time on a single below-normal-priority thread that is started
 * when the object is built. Callers push an XML_Write_Args; the push signals the worker, which
 * wakes, takes each queued item in turn and calls its Function with Object1 and Object2.
 * Queue_XML_Write_Pending lets callers poll until the queue is empty and no drain is running.
 */
using System;
using System.Collections.Generic;
using System.Threading;


namespace Instrument
{
    internal class XML_Write
    {
        public XML_Write()
        {
            // The worker starts in the constructor, so it is already waiting before the first
            // push.
            Thread_XML_Write = new Thread(Check_XML_Write);
            Thread_XML_Write.Priority = ThreadPriority.BelowNormal;
            Thread_XML_Write.Start();
        }


        #region Private Behaviour

        private Thread Thread_XML_Write;
        private Queue<XML_Write_Args> Queue_XML_Write = new Queue<XML_Write_Args>();
        private AutoResetEvent Event_XML_Write = new AutoResetEvent(false);
        private object Lock_XML_Write = new object();
        private bool m_bWriteInProgress = false;

        private void Check_XML_Write()
        {
            //Set up a storage place for our Delegate and Argument
            XML_Write_Args msg = new XML_Write_Args(null, null, null);

            while (true)
            {
                //Wait for a request to be placed
                Event_XML_Write.WaitOne();

                // The flag stays set for the whole drain, so Pending reports true while the last
                // item is still running, even after the queue is empty.
                m_bWriteInProgress = true;

                // Several pushes made before the worker wakes signal the auto-reset event only
                // once, so this inner loop empties the whole queue on each wake.
                while (Queue_XML_Write.Count > 0)
                {
                    //Retrieve the Delegate and argument
                    Queue_XML_Write_Pop(ref msg);

                    msg.Function(msg.Object1, msg.Object2);
                }

                m_bWriteInProgress = false;
            }
        }

        public void Queue_XML_Write_Push(ref XML_Write_Args msg)
        {
            // Enqueue and Set happen together under the lock that Pop also takes.
            lock (Lock_XML_Write)
            {
                //Add the Delegate and argument to the queue
                Queue_XML_Write.Enqueue(msg);

                //Indicate that data needs to be processed
                Event_XML_Write.Set();
            }
        }

        private void Queue_XML_Write_Pop(ref XML_Write_Args msg)
        {
            lock (Lock_XML_Write)
            {
                if (Queue_XML_Write.Count > 0)
                {
                    // When the queue is already empty, msg keeps its previous value.
                    msg = Queue_XML_Write.Dequeue();
                }
            }
        }

        public bool Queue_XML_Write_Pending()
        {
            if (Queue_XML_Write.Count > 0 || m_bWriteInProgress)
            {
                //Write is still underway
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
