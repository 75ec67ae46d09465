/*
 * Runs pending work on the current thread's dispatcher synchronously: DoEvents queues ExitFrames
 * at Background priority and pushes a nested frame, which processes higher-priority items until
 * ExitFrames stops it.
 */
namespace Jalredex.PlusLoader.Presentation.Utility
{
    using System;
    using System.Security.Permissions;
    using System.Windows.Threading;

    public static class DispatcherHelper
    {

        #region Event Handlers
        /// <summary>
        /// DoEvents that will work just like Windows.Forms.Application.DoEvents
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // Background ranks below input and rendering, so those queued items run before the
            // frame ends.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
            new DispatcherOperationCallback(ExitFrames), frame);
            // Blocks until ExitFrames clears Continue on this frame.
            try { Dispatcher.PushFrame(frame); }
            catch (InvalidOperationException) { throw; }
        }

        /// <summary>
        /// ExitFrames
        /// </summary>
        /// <param name="frame">used for frame continue</param>
        /// <returns>object value</returns>
        private static object ExitFrames(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }
        #endregion

    }
}
