/*
 * A CustomResource base whose held value is disposed through DisposeValue before it is replaced.
 * Its sealed overrides fix, for every subclass, how setting a value and managing clones behave: a
 * value flagged as a clone is disposed before the new one is set, and cloning is managed only
 * inside a framing procedure.
 */
namespace Ralsavel.Resources.Custom
{
    public abstract class DisposableCustomResource : CustomResource
    {
        #region Методы

        protected void SetInnerValue(object value)
        {
            DisposeValue();
            this.value = value;
        }
        
        #endregion Методы
        
        #region CustomResource override methods

        protected sealed override void set(object value)
        {
            if (ValueIsClone)
            {
                DisposeValue();
            }

            Set(value, true);
        }

        protected sealed override bool canManageCloning(
            bool inFramingProcedure)
        {
            return inFramingProcedure;
        }

        #endregion
    }
}
