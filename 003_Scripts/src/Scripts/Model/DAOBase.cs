/*
 * Base data access object holding a data model, a web controller and a reader: SendRequest
 * attaches a completion callback and forwards the request to the controller, and Read lets the
 * reader fill the held data from a source.
 */
using System;
using JetBrains.Annotations;

namespace com.VelteRel
{
    /// <summary>
    /// Abstract Data Access Object.
    /// Defines the way of data read and requests to the web.
    /// </summary>
    public class DAOBase
    {
        private readonly Web.IWebController _webController;
        private readonly IDataSourceReader _dataReader;
        private IData _data;

		public static string IDENTITY = string.Empty;

	    public DAOBase()
	    {
		    
	    }
			
	    public DAOBase ([NotNull] IData data, [NotNull] Web.IWebController  webController, [NotNull] IDataSourceReader reader)
		{
			if (data == null) throw new ArgumentNullException("data");
			if (webController == null) throw new ArgumentNullException("webController");
			if (reader == null) throw new ArgumentNullException("reader");
			_data = data;
            _webController = webController;
			_dataReader = reader;
		}

		/// <summary>
		/// Leaves the data and reader unset, so Read on an instance built this way fails with a
		/// NullReferenceException; only requests can be sent.
		/// </summary>
		public DAOBase ([NotNull] Web.IWebController webController)
		{            
			if (webController == null) throw new ArgumentNullException("webController");
			_webController = webController;
		}

        public virtual IData Data { get { return _data; } }  

        protected void SendRequest([NotNull] Web.RequestBase request, Action onCompleted)
        {
            if (request == null) throw new ArgumentNullException("request");
            // Completed is overwritten, so any earlier callback on the request is replaced.
            request.Completed = onCompleted;
            _webController.SendRequest(request);
        }

        public void Read<T>(T source, DataSourceReaderCallback callback = null) where T : IDataSource
        {
			_dataReader.Read(_data, source, callback);
        }
    }
}
