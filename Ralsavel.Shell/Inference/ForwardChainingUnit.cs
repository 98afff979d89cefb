using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell.Inference
{
    // Прямой механизм логического вывода.
    public sealed class ForwardChainingUnit : InferenceUnit
    {
        private readonly ExecutedRuleStack executedRules = new ExecutedRuleStack();
        
        public ForwardChainingUnit(ShellEnvironment environment, bool canSetSuccess)
            : base(environment)
        {
            this.CanSetSuccess = canSetSuccess;
        }

        public ForwardChainingUnit(ShellEnvironment environment)
            : this(environment, canSetSuccess: true)
        { }

        /// <summary>
        /// Устанавливает значение, указывающее на то, может ли данный механизм вывода устанавливать свойство RuleSet.IsSuccess или нет.
        /// </summary>
        public bool CanSetSuccess
        {
            get;
            private set;
        }
        
        
        private void SetSuccess(bool success)
        {
            if (this.CanSetSuccess)
            {
                var ruleSet = this.Environment.RuleSet;
                ruleSet.IsSuccess = success;
            }
        }

        // Набор примененных продукций.
        private ExecutedRuleStack ExecutedRules
        {
            get
            {
                return this.executedRules;
            }
        }

        // Выполняет один шаг в ЗУ и возвращает результат цикла вывода (null, если ни одна продукция не сработала).
        // Данный шаг производится для набора продукций, доступных для активации (продукции с активированной посылкой).
        private InferenceCycleResult ExecuteRules(InferenceStep inferenceStep)
        {
            if (inferenceStep == null) { throw new ArgumentNullException("inferenceStep"); }
            
            var ruleSet = this.Environment.RuleSet;
            var ss = ruleSet.SelectionStrategyContext.SelectedStrategy;
            
            ruleSet.Metadata[Knowledge.GetShellMetadata("LastSelectionStrategy")] = ss.Name;
            var selectionStrategyResult = ss.ApplyStrategy(inferenceStep.ConflictingSet);
            var executed = selectionStrategyResult.ExecutedRules.Where(ruleExecutionItem => ruleExecutionItem.IsSuccess).ToArray();
            var executedCount = executed.Length;
            var selectedCount = selectionStrategyResult.ExecutedRules.Count;

            ruleSet.Metadata.IncrementInt64(Knowledge.GetShellMetadata("RulesSelected"), selectedCount);
            ruleSet.Metadata.IncrementInt64(Knowledge.GetShellMetadata("RulesExecuted"), executedCount);
            if (selectedCount > 0)
            {
                ruleSet.Metadata[Knowledge.GetShellMetadata("ExecutedRule")] = selectionStrategyResult.ExecutedRules.Last().Rule.Name;
            }
            if (executedCount > 0)
            {
                ruleSet.Metadata[Knowledge.GetShellMetadata("SelectedRule")] = executed.Last().Rule.Name;
            }

            // Цель считается достигнутой, когда сработала хотя бы одна из активированных посылок любой
            //   из активированных продукций.
            if (selectionStrategyResult.IsSuccess)
            {
                // Обновляем достигнутые цели и выполняем выражения установки для продукции и цели.
                ruleSet.Goals.UpdateIsAchieved();
                // Добавляем примененные продукции в стек.
                this.ExecutedRules.AddRange(executed.Select(ruleExecutionItem => new ExecutedRule(ruleExecutionItem.Rule.Name, inferenceStep.StepId)));

                int circularityCount;
                if ((circularityCount = this.ExecutedRules.FindCircularity(inferenceStep.CircularityParameters)) > 0)
                {
                    this.Environment.History.AddCircularityMessage(circularityCount);
                    return new InferenceCycleResult(inferenceStep: null, action: InferenceCycleAction.Rollback, rollbackCount: circularityCount);
                }
                else
                {
                    // Проверяем, достигли ли мы всех своих целей.
                    if (ruleSet.Goals.IsAllAchieved())
                    {
                        // Все цели достигнуты, завершаем цикл вывода обьявлением успешно достигнутой цели.
                        return new InferenceCycleResult(inferenceStep, InferenceCycleAction.Success);
                    }
                    return new InferenceCycleResult(inferenceStep, InferenceCycleAction.Proceed);
                }
            }
            // Цель не достигнута, поэтому возвращаем null.
            return null;
        }
        
        private InferenceCycleResult ExecuteRules(long stepId, CircularityParameters circularityParameters, ICollection<Rule> rules, System.Collections.Generic.IEnumerable<Variable> findVariables = null, System.Collections.Generic.IEnumerable<Rule> findRules = null)
        {
            if (circularityParameters == null) { throw new ArgumentNullException("circularityParameters"); }
            if (stepId < 0) { throw new ArgumentOutOfRangeException("stepId"); }
            if (rules == null) { throw new ArgumentNullException("rules"); }

            if (rules.Count > 0)
            {
                // Формируем таблицу конфликтов
                var ruleSet = this.Environment.RuleSet;
                var conflictSet = new ConflictingSet(rules);
                this.Environment.History.AddConflictingSetMessage(HistoryConflictingSetType.Create, conflictSet);
                
                // Выполняем удаление конфликтов в таблице конфликтов
                var cfs = ruleSet.ConflictStrategyContext.SelectedStrategy;
                conflictSet.ApplyStrategy(cfs);
                ruleSet.Metadata[Knowledge.GetShellMetadata("LastConflictStrategy")] = cfs.Name;
                    
                var inferenceStep = new InferenceStep(this.Environment.CurrentStep, conflictSet, findVariables, findRules, stepId, circularityParameters);
                return this.ExecuteRules(inferenceStep);
            }
            return null;
        }
        
        private void FindVariables(ICollection<Variable> findVariables)
        {
            var variables = findVariables.ToList();
            var ruleSet = this.Environment.RuleSet;
            var removeList = new System.Collections.Generic.List<Variable>();
            do
            {
                removeList.Clear();
                foreach (var variable in variables)
                {
                    var findUsingVariables = variable.FindUsingVariables;
                    // проверяем, известны ли все переменные, используемые для поиска
                    if (findUsingVariables.All(variableName => ruleSet.IsKnown(variableName)))
                    {
                        // если все переменные, используемого для поиска, известны — выполняем этот execute
                        removeList.Add(variable);
                        variable.FindStatement();
                    }
                }
                // все, что выполнено, удаляем из списка поиска
                foreach (var variable in removeList)
                {
                    variables.Remove(variable);
                }
            }
            while (removeList.Count > 0);
        }
    
        private System.Collections.Generic.List<Rule> FindRules(ICollection<Variable> findVariables, ICollection<Rule> findRules)
        {
            var usableRules = new System.Collections.Generic.List<Rule>();
            if (findRules != null && findVariables != null && findRules.Count > 0 && findVariables.Count > 0)
            {
                // если есть и правила, и переменные для поиска
                FindVariables(findVariables);
                var ruleSet = this.Environment.RuleSet;
                var notEmptyVariableNames = ruleSet
                  .Variables.GetKnown(this.Environment.UseSingleThreading, true)
                  .Select(variable => variable.Name)
                  .ToArray();
                
                foreach (var rule in findRules)
                {
                    var usingVariables = rule.UsingVariables;
                    if (usingVariables.All(variableName => notEmptyVariableNames.Contains(variableName)))
                    {
                        // Если продукция в Conditions содержит все используемые переменные, заводим
                        //   для нее преусловия.
                        rule.PreconditionStatement();
                        // ...и добавляем в список для возможной дальнейшей проверки.
                        usableRules.Add(rule);
                    }
                }
            }
            // Возвращаем список правил, преусловия которых можно вычислить.
            return usableRules;
        }

        private InferenceCycleResult ExecuteFindRules(long stepId, CircularityParameters circularityParameters, ICollection<Variable> findVariables, ICollection<Rule> findRules)
        {
            if (stepId < 0) { throw new ArgumentOutOfRangeException("stepId"); }
            if (circularityParameters == null) { throw new ArgumentNullException("circularityParameters"); }

            var rules = FindRules(findVariables, findRules);
            
            if (rules.Count > 0)
            {
                // Так как количество стоящих правил не равно нулю, тогда осуществляем вывод.
                //   Набор доступных правил usableRules передаем в метод, который определит то правило,
                //   которое обеспечит достижение результата, либо установит факт невозможности
                //   достижения цели и удалит неудачные правила, с которых логический вывод начался.
                var inferenceCycleResult = this.ExecuteRules(stepId, circularityParameters, rules);
                if (!object.ReferenceEquals(inferenceCycleResult, null))
                {
                    return inferenceCycleResult;
                }
            }

            // Так как список стоящих правил пуст, тогда устанавливаем факт невозможности
            //   достижения цели.
            this.Environment.History.AddWarningMessage(HistoryWarningType.DeadEnd);
            return new InferenceCycleResult(
                inferenceStep: null, 
                action: InferenceCycleAction.Rollback, 
                rollbackCount: 1);
        }

        private InferenceCycleResult ExecuteFindRules(InferenceStep inferenceStep)
        {
            if (inferenceStep == null) { throw new ArgumentNullException("inferenceStep"); }
            
            return this.ExecuteFindRules(
                inferenceStep.StepId, inferenceStep.CircularityParameters, (ICollection<Variable>)inferenceStep.FindVariables, (ICollection<Rule>)inferenceStep.FindRules);
        }
        
        private InferenceCycleResult InferenceCycle(long stepId, CircularityParameters circularityParameters)
        {
            if (circularityParameters == null) { throw new ArgumentNullException("circularityParameters"); }

            // Проверка наличия базы знаний
            var ruleSet = this.Environment.RuleSet;
            if (object.ReferenceEquals(ruleSet, null))
            {
                throw new RalsavelShellException("RuleSetNotSelected");
            }

            var availableRules = KnowledgeComprisingTrigger.GetKnowledges(ruleSet.Rules, this.Environment.UseSingleThreading).Where(item => item.PredicateStatement()).ToArray();

            var notEmptyVariables = this.Environment.UseSingleThreading
                ? availableRules.SelectMany(rule => rule.UsingVariables)
                  .Distinct()
                  .Select(variableName => ruleSet.Variables[variableName])
                  .Where(variable => !variable.FindStatementExecuted && !variable.Value.IsKnown())
                : availableRules.AsParallel().SelectMany(rule => rule.UsingVariables)
                  .Distinct()
                  .Select(variableName => ruleSet.Variables[variableName])
                  .Where(variable => !variable.FindStatementExecuted && !variable.Value.IsKnown()).AsSequential();
            
            var findListMain = new System.Collections.Generic.List<Variable>();
            foreach (var variable in notEmptyVariables)
            {
                switch (variable.GetFindMode())
                {
                    case VariableFindMode.FindAllowed:
                        variable.FindStatement();
                        break;
                    case VariableFindMode.FindAfterFinishedRules:
                        findListMain.Add(variable);
                        break;
                }
            }

            // Заполняем массивы usableRules и findRules:
            //
            // Смотрим, из каких переменных состоит посыла продукции.
            // Если среди этого множества переменных нет ни одной, которая если бы не была найдена,
            //   то записываем в массив usableRules продукции, в которых есть найденные переменные
            //   для последующих вычислений.
            // Если же есть хотябы одна неизвестная переменная, тогда записываем эти неизвестные
            //   переменные и продукции в массив findRules.
            var notEmptyVariableNames = ruleSet
              .Variables.GetKnown(this.Environment.UseSingleThreading, true)
              .Select(variable => variable.Name)
              .ToArray();
            var usableRules = new System.Collections.Generic.List<Rule>();
            var findRules = new System.Collections.Generic.List<Rule>();
            foreach (var rule in availableRules)
            {
                var usingVariables = rule.UsingVariables;
                if (usingVariables.All(variableName => notEmptyVariableNames.Contains(variableName)))
                {
                    // Если продукция в Conditions содержит все используемые переменные, заводим
                    //   для нее преусловия.
                    rule.PreconditionStatement();
                    // ...и добавляем в список для возможной дальнейшей проверки.
                    usableRules.Add(rule);
                }
                else
                {
                    findRules.Add(rule);
                }
            }

            // Выполняем единственный шаг в ЗУ и смотрим, достигается ли цель.
            var inferenceCycleResult = this.ExecuteRules(stepId, circularityParameters, usableRules, findListMain, findRules);
            if (!object.ReferenceEquals(inferenceCycleResult, null))
            {
                return inferenceCycleResult;
            }
            
            // Иначе пытаемся найти неизвестные переменные и выполнить продукции,
            //   для которых они требовались.
            return this.ExecuteFindRules(stepId, circularityParameters, findListMain, findRules);
        }

        // Продолжает цикл вывода с ранее сохраненного шага.
        private InferenceCycleResult ContinueInferenceCycle(InferenceStep inferenceStep)
        {
            if (inferenceStep == null) { throw new ArgumentNullException("inferenceStep"); }
            
            var inferenceCycleResult = this.ExecuteRules(inferenceStep);
            
            if (!object.ReferenceEquals(inferenceCycleResult, null))
            {
                return inferenceCycleResult;
            }

            return this.ExecuteFindRules(inferenceStep);
        }
        
        protected override bool processInference()
        {
            // Стек с шагами логического вывода
            var inferenceSteps = new InferenceStepStack();

            var ruleSet = this.Environment.RuleSet;
            if (object.ReferenceEquals(ruleSet, null))
            {
                throw new RalsavelShellException("RuleSetNotSelected");
            }

            string
                initStepName = String.Format("Инициализация логического вывода для набора продукций \"{0}\"", ruleSet.Name),
                inferStepName = String.Format("Шаг логического вывода для набора продукций \"{0}\"", ruleSet.Name),
                completeStepName = String.Format("Завершение логического вывода для набора продукций \"{0}\"", ruleSet.Name);

            // Устанавливаем IsSuccess = false
            this.SetSuccess(false);

            // Выполняем шаг инициализации логического вывода
            var stepStack = this.Environment.Steps;
            stepStack.Clear();
            stepStack.Add(new Step(this.Environment, StepType.Initialization, initStepName, 0));

            this.Environment.CurrentKnowledgeDomains.AddRange(ruleSet.KnowledgeDomainLinks);
            ruleSet.InitializeStatement();

            // Если в процессе выполнения кода инициализации не возникло ни ошибок, ни
            //   прерываний логического вывода (RuleSet.ExecutionState.None) — запускаем
            //   процесс прямого логического вывода.
            switch (ruleSet.ExecutionState)
            {
                case ExecutionState.Rollback:
                case ExecutionState.RollbackAll:
                    throw new RalsavelShellException("CannotRollbackDuringInit", String.Format("Невозможно установить свойство RuleSet.ExecutionState = \"{0}\" в выражении инициализации.", ruleSet.ExecutionState));
            }

            bool? success = null;
            if (ruleSet.ExecutionState == ExecutionState.None)
            {
                long stepId = 1;
                InferenceStep prevInferenceStep = null;
                do
                {
                    var circularityParameters = new CircularityParameters(
                        circularityThreshold: (int)ruleSet.Metadata["CircularityThreshold"],
                        maxGroupLengthThreshold: (int)ruleSet.Metadata["CircularityGroupThreshold"]);

                    var executedRuleCount = this.ExecutedRules.Count;
                    InferenceCycleResult inferenceCycleResult;
                    if (object.ReferenceEquals(prevInferenceStep, null))
                    {
                        // Установка количества созданных наборов
                        var setCreatedKey = Knowledge.GetShellMetadata("SetCreated");
                        var setCreated = (long)ruleSet.Metadata[setCreatedKey] + 1;
                        ruleSet.Metadata[setCreatedKey] = setCreated;
                        
                        // Установка идентификатора степени
                        var setId = stepId;
                        ruleSet.Metadata[Knowledge.GetShellMetadata("SetId")] = setId;
                        
                        // Если установлено количество наборов, и созданное наборов больше разрешенного — тогда выводим
                        //   сообщение об ошибке и завершаем работу логического вывода
                        var setCountLimit = (long)ruleSet.Metadata["MaxSetCount"];
                        if (KnowledgeRules.MaxSetCountIsValid(setCountLimit) &&
                            setCountLimit != 0L &&
                            setCountLimit < setCreated)
                        {
                            this.Environment.History.AddErrorMessage(HistoryErrorType.SetLimit);
                            success = false;
                            continue;
                        }
                        
                        // Выполняем шаг логического вывода
                        stepStack.Add(new Step(this.Environment, StepType.Inference, inferStepName, stepId));

                        ruleSet.ExecutionState = ExecutionState.None;
                        inferenceCycleResult = this.InferenceCycle(stepId, circularityParameters);
                    }
                    else
                    {
                        prevInferenceStep.CircularityParameters = circularityParameters;
                        ruleSet.ExecutionState = ExecutionState.None;
                        inferenceCycleResult = this.ContinueInferenceCycle(prevInferenceStep);
                    }

                    var closedCycle = (this.ExecutedRules.Count - executedRuleCount) == 0;

                    // Если при выполнении цикла вывода получено сообщение о
                    //   перезапуске вывода с первой степени — тогда запускаем процесс заново.
                    InferenceCycleAction action;
                    int rollbackCount;
                    switch (ruleSet.ExecutionState)
                    {
                        case ExecutionState.Rollback:
                        case ExecutionState.RollbackAll:
                            action = InferenceCycleAction.Rollback;
                            rollbackCount = 1;
                            break;
                        case ExecutionState.Forbidden:
                        case ExecutionState.NoProduction:
                        case ExecutionState.Finish:
                        case ExecutionState.Interrupt:
                            success = false;
                            continue;
                        default:
                            ruleSet.ExecutionState = ExecutionState.None;
                            action = inferenceCycleResult.Action;
                            rollbackCount = inferenceCycleResult.RollbackCount;
                            break;
                    }
                    
                    switch (action)
                    {
                        case InferenceCycleAction.Success:
                            // Success in any case.
                            this.Environment.History.AddInfoMessage(HistoryInfoType.Success);
                            success = true;
                            break;
                        case InferenceCycleAction.Proceed:
                            if (!object.ReferenceEquals(inferenceSteps.LastItem, inferenceCycleResult.InferenceStep))
                            {
                                // Найдена правильная продукция в цикле вывода, поэтому
                                //   добавляем шаг со всеми необходимыми для отката данными
                                //   в массив шагов.
                                inferenceSteps.Add(inferenceCycleResult.InferenceStep);
                            }
                            prevInferenceStep = null;
                            break;
                        case InferenceCycleAction.Rollback:
                            var forbidRollbacking = (bool)ruleSet.Metadata["ForbidRollbacking"];
                            if (forbidRollbacking)
                            {
                                // Запрещено откатывать выполнение
                                this.Environment.History.AddErrorMessage(HistoryErrorType.ForbidRollbacking);
                                success = false;
                            }
                            if (inferenceSteps.Count == 0 || 
                                inferenceSteps.Count == 1 && closedCycle && !object.ReferenceEquals(prevInferenceStep, null))
                            {
                                // Количество шагов равно 0 — значит, все ветки решения перебраны
                                //   и не было найдено успешных решений. Выводим об этом
                                //   сообщение и завершаем логический вывод со статусом "неудачно".
                                this.Environment.History.AddErrorMessage(HistoryErrorType.DeadEnd);
                                success = false;
                            }
                            else
                            {
                                var rollbackKey = Knowledge.GetShellMetadata("RollbackCount");
                                var rollbackIndex = (long)ruleSet.Metadata[rollbackKey] + 1;
                                ruleSet.Metadata[rollbackKey] = rollbackIndex;

                                // Если установлено количество откатов, и осуществленных откатов больше разрешенного
                                //   — тогда выводим сообщение об ошибке и завершаем работу логического вывода
                                var rollbackCountLimit = (long)ruleSet.Metadata["MaxRollbackCount"];
                                if (KnowledgeRules.MaxRollbackCountIsValid(rollbackCountLimit) &&
                                    rollbackCountLimit != 0L &&
                                    rollbackCountLimit < rollbackIndex)
                                {
                                    this.Environment.History.AddErrorMessage(HistoryErrorType.RollbackLimit);
                                    success = false;
                                    continue;
                                }
                                
                                // Новый шаг, на котором не сработала ни одна продукция, своего шага вывода
                                //   в стеке inferenceSteps не имеет: снимаем его, и откат начинается с шага перед ним.
                                if (closedCycle && object.ReferenceEquals(prevInferenceStep, null))
                                {
                                    stepStack.RollbackLast();
                                    closedCycle = false;
                                }

                                // Вычисляем количество продукций, которое нужно удалить из списка
                                //   примененных продукций, при условии, что последний шаг произведен
                                //   успешно.
                                var delta = closedCycle ? rollbackCount + 1 : rollbackCount;
                                if (!object.ReferenceEquals(inferenceCycleResult.InferenceStep, null) &&
                                    !object.ReferenceEquals(inferenceSteps.LastItem, inferenceCycleResult.InferenceStep))
                                {
                                    // Если получен шаг, в котором указана неудачная продукция,
                                    //   добавляем его в стек шагов.
                                    inferenceSteps.Add(inferenceCycleResult.InferenceStep);
                                }

                                // Если rollback === 1 — значит, последняя спавненая в шаге, была неудачной,
                                //   поэтому дальше откатывать не нужно.

                                int rollbacked = Math.Min(delta, inferenceSteps.Count);
                                if (rollbacked > 1)
                                {
                                    inferenceSteps.RemoveLast(rollbacked - 1);
                                    stepStack.RollbackLast(rollbacked - 1);
                                }
                                //Если найден circularity — откатим конкретную спавненную продукцию
                                //   (вместе с parent родителем), иначе все спавненые продукции в найденном шаге.
                                this.ExecutedRules.RemoveLastSteps(closedCycle ? rollbacked - 1 : rollbacked);
                                prevInferenceStep = inferenceSteps.LastItem;
                                // Шаг этого набора откатывается до получения набора: значения, на которых
                                //   выбраны оставшиеся продукции набора, остаются известными.
                                stepStack.LastItem.Rollback(object.ReferenceEquals(stepStack.LastItem, prevInferenceStep.Step) ? prevInferenceStep.TransactionsCount : 0);
                            }
                            break;
                    }

                    if (object.ReferenceEquals(success, null) && object.ReferenceEquals(prevInferenceStep, null))
                    {
                        stepId++;
                    }
                }
                while (object.ReferenceEquals(success, null));
            }
            else
            {
                success = false;
            }
            this.SetSuccess(success.Value);


            // Все данные обработаны, вычислений больше не осталось, поэтому выполняем
            //   заключение в цикле вывода.
            if (!ruleSet.IsInterruptionStateSet())
            {
                stepStack.Add(new Step(this.Environment, StepType.Completion, completeStepName, 0));
                ruleSet.CompletionStatement();
            }

            return success.Value;
        }
    }
}
