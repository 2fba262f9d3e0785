namespace Examiner
{
    /// <summary>
    /// Passes items of one type to an ExamDatabase: Add saves an item and Remove deletes it,
    /// without keeping any list of its own.
    /// </summary>
    public class StoredItems<T>
    {
        private ExamDatabase _examDatabase;

        public StoredItems(ExamDatabase examDatabase)
        {
            _examDatabase = examDatabase;
        }

        public void Add(T item)
        {
            _examDatabase.Save(item);
        }

        public void Remove(T item)
        {
            _examDatabase.Delete(item);
        }
    }
}
