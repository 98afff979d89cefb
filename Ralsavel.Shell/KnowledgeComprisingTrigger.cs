using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет <see cref="Knowledge"/>, содержащий определенный <see cref="ITrigger"/> ответного утверждения.
    /// </summary>
    public abstract class KnowledgeComprisingTrigger : Knowledge
    {
        /// <summary>
        /// Триггер для характеристики, которую знание имеет в виде точки зрения и актуальности на опыт и 
        /// продуцируемой оболочкой обратной связи.
        /// </summary>
        public ITrigger Trigger
        {
            get;
            private set;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KnowledgeComprisingTrigger"/> 
        /// с заданными параметрами.
        /// </summary>
        /// <param name="name">Имя объекта знания.</param>
        /// <param name="description">Описание объекта знания.</param>
        /// <param name="environment">Окружение выполнения данного объекта знания.</param>
        /// <param name="metadata">Метаданные для объекта знания.</param>
        /// <param name="trigger">Триггер для характеристики, которую знание имеет в виде точки зрения и актуальности 
        /// на опыт и продуцируемой оболочкой обратной связи.</param>
        /// <param name="isMetadataSetupDelayed">Логическое значение, определяющее, 
        /// будет ли произведен единственный вызов метода 
        /// установки метаданных <see cref="FinishMetadataSetup()"/>. 
        /// Если устанавливается <see langword="true"/>, 
        /// то метаданные для такого знания не установятся после завершения выполнения конструктора,
        /// и это должен будет сделать явный вызов <see cref="FinishMetadataSetup()"/>.</param>
        protected KnowledgeComprisingTrigger(String name, String description, ShellEnvironment environment, 
            ShellMetadata metadata, ITrigger trigger = null, Boolean isMetadataSetupDelayed = false)
            : base(name, description, environment, metadata, isMetadataSetupDelayed)
        {
            Trigger = trigger;
        }

        /// <summary>
        /// Выполняет обратный вызов триггера.
        /// </summary>
        public Boolean GetTriggerResponse()
        {
            // Knowledge without a trigger always responds. It is selected unconditionally.
            return Object.ReferenceEquals(Trigger, null) || Trigger.Response(Environment);
        }

        /// <summary>
        /// Выполняет проверку корректности текущего знания.
        /// </summary>
        internal override void Check()
        {
            // The trigger is validated before the base check, and only when one is set.
            if (!Object.ReferenceEquals(Trigger, null))
                Trigger.Check(Environment);

            base.Check();
        }

        /// <summary>
        /// Получает последовательность отвечающих триггерам знаний.
        /// </summary>
        public static IEnumerable<T> GetKnowledges<T>(IEnumerable<T> items, Boolean useSingleThreading)
            where T : KnowledgeComprisingTrigger
        {
            // The parallel branch uses AsSequential only to return an ordinary sequence. Since
            // AsOrdered is not used, the order of the selected knowledge can differ from the
            // input. Both branches are deferred, so triggers are evaluated when the result is
            // enumerated.
            if (!useSingleThreading)
                return (from knowledge in items.AsParallel()
                        where knowledge.GetTriggerResponse()
                        select knowledge).AsSequential();
            else
                return from knowledge in items
                       where knowledge.GetTriggerResponse()
                       select knowledge;
        }
    }
}
