/*
 * Chains readers. A wrapper handles, in ReadCore, sources whose generic type equals its own
 * configured type and forwards every other type to its child. Wrappers nested around one another
 * therefore form a lookup chain that ends in the innermost reader.
 */
using System;

namespace com.VelteRel
{
    public abstract class DataSourceReaderWrapper : IDataSourceReader
    {
        public DataSourceReaderWrapper(IDataSourceReader childReader, Type typeOfDataSourse)
        {
            // The child is required because every read that does not match is forwarded to it.
            if (childReader == null) throw new ArgumentNullException("childReader");

            this._childReader = childReader;
            this.TypeOfDataSourse = typeOfDataSourse;
        }


        public Type TypeOfDataSourse { get; private set; }


        public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null)
                where T : IDataSource
        {
            // Nulls return here, so they never reach ReadCore or the child.
            if (data == null || source == null)
                return;

            if (typeof(T) == this.TypeOfDataSourse)
            {
                this.ReadCore(data, source, callback);
            }
            else
            {
                this._childReader.Read(data, source, callback);
            }
        }


        protected abstract void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
                where T : IDataSource;


        private readonly IDataSourceReader _childReader;
    }
}
