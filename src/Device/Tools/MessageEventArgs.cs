/*
 * Payload pairing a message type string with its text; neither value is checked.
 */
using System;

namespace Scanner.Device.Tools
{
    public class MessageEventArgs
    {
        public MessageEventArgs(string type, string text)
        {
            this.Type = type;
            this.Text = text;
        }

        public string Type { get; set; }

        public string Text { get; set; }
    }
}
