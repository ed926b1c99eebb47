namespace ElroLin.Vo
{
    /// <summary>
    /// Queue of at most the given number of items.
    /// </summary>
    public class QueueHelp<T>
    {
        private readonly int _capacity;

        public QueueHelp(int capacity)
        {
            _capacity = capacity;
        }
    }
}
