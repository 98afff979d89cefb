/*
 * Abstract subclass of CustomResource that seals its overrides of set and canManageCloning, so
 * further subclasses cannot change them, and gives those subclasses the protected SetInnerValue
 * instead. It does not override save and load, so they remain for each concrete subclass to
 * supply.
 */
namespace Ralsavel.Resources.Custom
    {
    public abstract class DisposableCustomResource : CustomResource
        {
        #region PROTECTED METHODS

        protected void SetInnerValue(object value)
            {
            }

        #endregion /* PROTECTED METHODS */



        #region OVERRIDES

        protected sealed override void set(object value)
            {
            }

        protected sealed override bool canManageCloning(bool inFramingProcedure)
            {
            bool result;
            result = false;
            return result;
            }
        
        #endregion /* OVERRIDES */



        #region CONSTRUCTORS

        protected DisposableCustomResource()
            {
            }

        #endregion /* CONSTRUCTORS */
        }
    }
