namespace NORRAREL.Automation.Task.Vo
{
    /// <summary>
    /// A message pushed to the page over the WebSocket: the page action to run and its parameter.
    /// </summary>
    public class WebSocketAction
    {
        public string ActionName { get; set; }

        public object Parameter { get; set; }
    }
}
