using System;

namespace DPI.Task
{
    public partial class Base2TaskView
    {
        /// <summary>
        /// Returned by the reading getters when the area shows no reading.
        /// </summary>
        public const double Value_not_found = -999999.9;

        /// <summary>
        /// Setpoint list of the stepping tasks; s is the reply of their parameter page.
        /// </summary>
        public virtual void LoadTargets(string s)
        {
        }

        protected virtual void DoDecrement(object sender, EventArgs e)
        {
        }

        protected virtual void DoIncrement(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The indicator has no control setup menu; controller tasks override this.
        /// </summary>
        protected virtual void DisplayControlSetupMenu(object sender, EventArgs e)
        {
        }
    }
}
