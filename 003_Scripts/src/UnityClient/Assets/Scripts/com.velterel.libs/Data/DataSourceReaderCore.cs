/*
 * Base reader that passes a target and a source to ReadCore only when the generic type argument
 * equals the type fixed at construction; a null target or null source is ignored.
 */
using System;

namespace com.VelteRel
{
    public abstract class DataSourceReaderCore : IDataSourceReader
    {
        public DataSourceReaderCore(Type typeOfDataSourse)
        {
            this.TypeOfDataSourse = typeOfDataSourse;
        }


        public Type TypeOfDataSourse { get; private set; }


        public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null)
                where T : IDataSource
        {
            // Compares typeof(T), not the runtime type, so Read<IDataSource>(…) called with a
            // matching object is still skipped.
            if (data == null || source == null || typeof(T) != this.TypeOfDataSourse)
                return;

            this.ReadCore(data, source, callback);
        }


        protected abstract void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
                where T : IDataSource;
    }
}
