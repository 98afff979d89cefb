using System;


namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Представляет класс, реализующий информацию об объекте <see cref="ManagerProcessor"/> в <see cref="ThreadingEngine"/>.
    /// </summary>
    public sealed class ManagerProcessorInfo
    {
        private readonly Int32 taskCount;
        private readonly Type processorType;

        /// <summary>
        /// Рекомендуемое количество задач, которые можно выполнить одновременно с 
        /// объектом менеджера процессоров.
        /// </summary>
        public Int32 TaskCount
        {
            get { return taskCount; }
        }

        /// <summary>
        /// Тип объекта менеджера процессоров.
        /// </summary>
        public Type ProcessorType
        {
            get { return processorType; }
        }

        public ManagerProcessorInfo(Type processorType, Int32 taskCount)
        {
            if (Object.ReferenceEquals(processorType, null))
                throw new ArgumentNullException("processorType");
            // Zero or negative task counts are rejected before the processor type is checked.
            if (taskCount <= 0)
                throw new ArgumentOutOfRangeException("recommendedTaskCount");

            // The processor type is validated here, so an unusable type fails when the info is
            // built, not later when a processor is created.
            ManagerProcessor.CheckTypeAndGetConstructor(processorType);

            this.processorType = processorType;
            this.taskCount = taskCount;
        }
    }
}
