using System.Timers;
namespace GeneralLib.SchedulerUtil {
    public partial class ASNTimer:Timer {
        object tag;
        /// <summary>
        /// Custimized tag property to hold external object
        /// </summary>
        public object Tag {
            
            // Holds whatever the owner sets; the scheduler stores the job here so the Elapsed
            // handler can find it.
            get { return tag; }
            
            set { tag = value; }
        }
    }
}
