/*
 * Builds a verification item that reports problems inside a trigger. Its message is derived from
 * the trigger's change level, and the level itself is also stored.
 */
using System;

namespace Ralsavel.Core.Models.Verification
{
    [Serializable]
    public sealed class VerificationTriggerInfoItem : VerificationInfoItem
    {
        private readonly VerificationChangesType triggerChangesType;
        public VerificationChangesType TriggerChangesType
        {
            get { return this.triggerChangesType; }
        }
        /// <summary>
        /// GetMessage runs inside the base constructor call, before the field is assigned. As a
        /// result, passing NoChanges throws before any state is stored.
        /// </summary>
        public VerificationTriggerInfoItem(VerificationChangesType triggerChangesType, ModelObjectData objectData = null, string reason = null)
            : base(GetMessage(triggerChangesType), objectData, reason)
        {
            this.triggerChangesType = triggerChangesType;
        }
        /// <summary>
        /// Formats "Триггер содержит {0}." ("The trigger contains {0}.") with "ошибки" (errors) for
        /// CriticalChanges and "предупреждения" (warnings) for NonCriticalChanges. Any other value,
        /// including NoChanges, throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetMessage(VerificationChangesType triggerChangesType)
        {
            bool isError;
            switch (triggerChangesType)
            {
                case VerificationChangesType.CriticalChanges:
                    isError = true;
                    break;
                case VerificationChangesType.NonCriticalChanges:
                    isError = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("triggerChangesType");
            }
            return string.Format("Триггер содержит {0}.", isError ? "ошибки" : "предупреждения");
        }
    }
}
