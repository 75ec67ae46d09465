/*
 * Provides one shared object whose Message dependency property the UI can bind to; ReceiveMessage
 * updates that property.
 */
using System.Windows;

namespace Jalredex.PlusLoader.Presentation.Utility
{
    public class MessageListener : DependencyObject
    {
        private static MessageListener mInstance;
        private MessageListener()
        {
        }

        public static MessageListener Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new MessageListener();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Because this is a DependencyObject, Message can only be set on the thread that first
        /// read Instance. After setting it, control passes to DispatcherHelper.DoEvents.
        /// </summary>
        public void ReceiveMessage(string message)
        {
            Message = message;
            DispatcherHelper.DoEvents();
        }

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(MessageListener), new UIPropertyMetadata(null));

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
    }
}
