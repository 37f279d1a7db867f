/*
 * A log4net appender that renders each logging event and adds the text to a LogControl, skipping
 * it when no control is set, the control is disabled or disposed.
 */
using System;
using log4net.Appender;
using log4net.Core;
using Scanner;

namespace Scanner.Log
{
    public class TextBoxAppender : AppenderSkeleton 
    {
        public LogControl OutputControl;
      
        protected override void Append(LoggingEvent loggingEvent)
        {
            if(OutputControl != null && OutputControl.Enable && !OutputControl.IsDisposed)
            {
                SafeAddOutputText(RenderLoggingEvent(loggingEvent));
            }
        }

        private void SafeAddOutputText(string text)
        {
            if(OutputControl.InvokeRequired)
            {
                // From other threads the text is queued to the control's thread with BeginInvoke,
                // which does not wait.
                OutputControl.BeginInvoke(new Action(() => OutputControl.AddText(text)));
            }
            else
            {
                OutputControl.AddText(text);
            }
        }
    }
}
