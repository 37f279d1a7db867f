/*
 * Empty event payload with no data; its type alone signals completion.
 */
namespace Scanner.Device.Series92
{
    public class OperationCompletedEventArgs
    {
        public OperationCompletedEventArgs()
        {
        }
    }
}
