using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shell.History;
using System;

namespace Ralsavel.Shell.Inference
{
    /// <summary>
    /// Предоставляет базовый класс для блоков вывода набора продукций.
    /// </summary>
    public abstract class InferenceUnit : IInferenceUnit
    {
        // -- Поля --

        private readonly ShellEnvironment environment;

        /// <summary>
        /// False only on the first call of ProcessInference; every later call resets the
        /// environment before inference so results of a previous run do not leak in.
        /// </summary>
        private bool isNotFirstLaunch;

        // -- Свойства --

        /// <summary>
        /// Получает среду выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>,
        /// используемую текущим блоком вывода.
        /// </summary>
        /// <value>Среда выполнения, используемая текущим блоком вывода.</value>
        public ShellEnvironment Environment
        {
            get
            {
                return environment;
            }
        }

        /// <summary>
        /// Holds -1 until ProcessInference has run at least once.
        /// </summary>
        private int contextId = -1;
        /// <summary>
        /// Получает глобальный идентификатор контекста текущего потока, автоматически
        /// устанавливаемый методом <see cref="M:Ralsavel.Shell.InferenceUnit.ProcessInference"/>.
        /// </summary>
        /// <value>Идентификатор контекста выполнения в текущем потоке.</value>
        public int ContextId
        {
            get
            {
                return contextId;
            }
        }

        // -- Методы --

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="T:Ralsavel.Shell.InferenceUnit"/> указанной
        /// средой выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>.
        /// </summary>
        /// <param name="environment">Cреда выполнения, используемая текущим
        /// блоком вывода.</param>
        /// <exception cref="T:System.ArgumentNullException">Праметр
        /// <paramref name="environment"/> равен <c>null</c>.</exception>
        protected InferenceUnit(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            this.environment = environment;
        }

        /// <summary>
        /// Обработчик вывода знаний.
        /// </summary>
        /// <returns>Значение <c>true</c>, если не осуществлен перезапуск и действия завершены
        /// нормально, а иначе — значение <c>false</c>.</returns>
        protected abstract bool processInference();

        /// <summary>
        /// Обработчик шага перезапуска вывода знаний.
        /// </summary>
        /// <returns>Значение <c>true</c>, если можно провести перезапуск, или значение
        /// <c>false</c>, если был достигнут лимит перезапусков.</returns>
        private bool processRestartStep()
        {
            bool couldRestart;
            // The restart step is recorded before the limit is checked, so the history shows the
            // attempt even when the limit is reached.
            Step step = new Step(Environment, StepType.Restart,
                String.Format("Установка среды выполнения в изначальное состояние для набора продукций \"{0}\"",
                              Environment.RuleSet.Name),
                0L);
            Environment.Steps.Add(step);
            // Если перезапуск удастся — убираем транзакционную обработку.
            couldRestart = Environment.RestartParameters.IncreaseRestarts();
            if (couldRestart)
            {
                // Reset runs with transactions forbidden, so resetting the environment is not
                // itself undone or held back by transactional processing.
                Environment.ExecuteInMode(() => Environment.Reset(),
                               ShellEnvironment.AllowOperationsExecuteMode.ForbidTransactions);
            }
            // The step is finalized in both outcomes, so a refused restart still closes its
            // history entry.
            Environment.History.AddLastStepFinalization();
            return couldRestart;
        }

        /// <summary>
        /// Осуществляет построение и проверку знаний с количеством перезапусков 
        /// вывода, указанным в <see cref="P:Ralsavel.Shell.ShellRestartParameters.MaxCount"/>.
        /// </summary>
        /// <returns>
        /// Значение <c>true</c>, если вывод был по крайней мере один раз осуществлен и не был прерван,
        /// или иначе значение <c>false</c>.</returns>
        public bool ProcessInference()
        {
            // This is checked before the context id is stored and before any reset, so a refused
            // call changes nothing.
            Environment.CheckKnowledgeExecution();
            // Сохранение идентификатора контекста.
            contextId = GlobalThreadSafeContextId.Current;

            if (isNotFirstLaunch)
            {
                Environment.Reset();
            }
            else
            {
                isNotFirstLaunch = true;
            }

            ShellHistory history = Environment.History;

            // Присваивание набора продукций интерпретации.
            RuleSet ruleSet = Environment.RuleSet;
            if (ReferenceEquals(ruleSet, null))
            {
                throw new RalsavelShellException("RuleSetNotSelected");
            }

            bool inferenceSolutionFound;
            bool isRestart;
            // The outer loop repeats only after an exception whose error handling left the rule
            // set aborted; the inner loop repeats after an abort reported without an exception.
            do
            {
                isRestart = false;
                try
                {
                    bool restart;
                    do
                    {
                        restart = false;
                        // Запускается обработчик, специализированный и локализованный для
                        // каждого типа блока вывода.
                        inferenceSolutionFound = processInference();

                        // Если решение не обнаружено.
                        if (!inferenceSolutionFound)
                        {
                            // Only an aborted rule set leads to a restart; any other state with no
                            // solution ends the inner loop and returns false.
                            switch (ruleSet.ExecutionState)
                            {
                                case ExecutionState.Aborted:
                                case ExecutionState.AbortedAtTheEnd:
                                    restart = true;
                                    break;
                            }
                            // Если требуется перезапуск.
                            if (restart)
                            {
                                // Проведение шага перезапуска.
                                bool couldRestart = processRestartStep();
                                if (!couldRestart)
                                {
                                    // The restart limit is reached: false is returned without
                                    // finalizing the last inference step.
                                    return false;
                                }
                            }
                        }
                    } while (restart);

                    history.AddLastStepFinalization();
                }
                catch (Exception e)
                {
                    history.AddExceptionMessage(e);
                    // After an exception the result is false unless a later restart finds a
                    // solution.
                    inferenceSolutionFound = false;
                    try
                    {
                        // The rule set's error handler may itself fail; that second exception is
                        // only logged and ends the loop without a restart.
                        ruleSet.ErrorStatement(e);
                        switch (ruleSet.ExecutionState)
                        {
                            case ExecutionState.Aborted:
                            case ExecutionState.AbortedAtTheEnd:
                                isRestart = true;
                                bool couldRestart = processRestartStep();
                                if (!couldRestart)
                                {
                                    return false;
                                }
                                break;
                        }
                    }
                    catch (Exception e2)
                    {
                        history.AddExceptionMessage(e2);
                    }
                }
            } while (isRestart);

            // True only if the last processInference call found a solution without throwing.
            return inferenceSolutionFound;
        }
    }
}
