// A small replacement for db4o: only the members that ExamDatabase calls.
using System;

namespace Db4objects.Db4o
{
    public interface IObjectClass
    {
        void CascadeOnUpdate(bool flag);
        void CascadeOnActivate(bool flag);
        void CascadeOnDelete(bool flag);
    }

    public interface IConfiguration
    {
        IObjectClass ObjectClass(Type type);
        void AllowVersionUpdates(bool flag);
    }

    public static class Db4oFactory
    {
        private static readonly Configuration _configuration = new Configuration();

        public static IConfiguration Configure()
        {
            return _configuration;
        }

        public static IObjectContainer OpenFile(string fileName)
        {
            return new FileObjectContainer(fileName);
        }

        // The cascade and version settings are accepted and change nothing:
        // this replacement always stores whole object graphs.
        private class Configuration : IConfiguration, IObjectClass
        {
            public IObjectClass ObjectClass(Type type)
            {
                return this;
            }

            public void AllowVersionUpdates(bool flag)
            {
            }

            public void CascadeOnUpdate(bool flag)
            {
            }

            public void CascadeOnActivate(bool flag)
            {
            }

            public void CascadeOnDelete(bool flag)
            {
            }
        }
    }
}
