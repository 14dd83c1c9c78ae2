/*
 * An internal class with only an empty constructor and no state.
 */
namespace costassistant.tools
{
    class NHibernateHelper
    {
        public NHibernateHelper()
        {
        }
    }
}
