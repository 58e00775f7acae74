/*
 * Base for models holding a data-access object that subclasses reach through the overridable Dao
 * property; the parameterless constructor leaves it null.
 */
using NLog;

namespace com.VelteRel
{
    public class ModelBase
    {
        private readonly DAOBase _dao;

        private Logger _logger = LogManager.GetLogger("ModelBase");

        public ModelBase(DAOBase dao)
        {
            _dao = dao;
        }

        public ModelBase()
        {
        }

        protected virtual DAOBase Dao
        {
            get { return _dao; }
        }

        /// <summary>
        /// Does nothing here, so subclasses override it; callers may omit the value and get 0.
        /// </summary>
        public virtual void UpdateValueExtrapolator(float dlValue = 0)
        {
        }
    }
}
