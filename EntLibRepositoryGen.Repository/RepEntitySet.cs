/*
 * Root container for the entity collection. The constructor creates an empty collection, so
 * Entities is non-null unless a caller sets it to null afterwards.
 */
namespace EntLibRepositoryGen.Repository
{
    public class RepEntitySet
    {
        #region Filds
        private RepEntityCollection _entities;
        #endregion

        #region Propetes
        public RepEntityCollection Entities
        {
            get { return _entities; }
            set { _entities = value; }
        } 
        #endregion

        #region Constructors
        public RepEntitySet()
        {
            Entities = new RepEntityCollection();
        }
        #endregion
    }
}
