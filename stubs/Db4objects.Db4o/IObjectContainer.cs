// A small replacement for db4o: an object container kept in one file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Db4objects.Db4o.Query;

namespace Db4objects.Db4o
{
    public interface IObjectContainer
    {
        void Set(object obj);
        void Delete(object obj);
        void Commit();
        void Close();
        IList<T> Query<T>(Type extent);
        IList<T> Query<T>(Predicate<T> match);
    }

    internal class FileObjectContainer : IObjectContainer
    {
        private readonly string _fileName;

        private readonly List<object> _objects = new List<object>();

        private bool _closed;

        public FileObjectContainer(string fileName)
        {
            _fileName = fileName;
            if (File.Exists(fileName))
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    _objects = (List<object>)new BinaryFormatter().Deserialize(stream);
                }
            }
        }

        private int IndexOf(object obj)
        {
            return _objects.FindIndex(delegate(object kept) { return ReferenceEquals(kept, obj); });
        }

        public void Set(object obj)
        {
            lock (_objects)
            {
                if (IndexOf(obj) < 0)
                {
                    _objects.Add(obj);
                }
            }
        }

        public void Delete(object obj)
        {
            lock (_objects)
            {
                int index = IndexOf(obj);
                if (index >= 0)
                {
                    _objects.RemoveAt(index);
                }
            }
        }

        public void Commit()
        {
            lock (_objects)
            {
                using (FileStream stream = File.Create(_fileName))
                {
                    // Commit writes the whole list with BinaryFormatter, so every kept object and
                    // all it reaches must be marked serializable or Commit throws; db4o itself
                    // stores plain objects without that attribute.
                    new BinaryFormatter().Serialize(stream, _objects);
                }
            }
        }

        public void Close()
        {
            if (!_closed)
            {
                Commit();
                _closed = true;
            }
        }

        public IList<T> Query<T>(Type extent)
        {
            return Query<T>(delegate(T obj) { return extent.IsInstanceOfType(obj); });
        }

        public IList<T> Query<T>(Predicate<T> match)
        {
            lock (_objects)
            {
                return ObjectGraph.Find<T>(_objects, match);
            }
        }
    }
}
