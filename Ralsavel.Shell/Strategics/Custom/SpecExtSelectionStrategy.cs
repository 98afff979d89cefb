namespace Ralsavel.Shell.Strategics.Custom
{
	using System;
	using System.Collections.Generic;
	using Ralsavel.Shell.Inference;

	/// <summary>
	/// Представляет алгоритм выбора продукций для активации и выполнения, основанный на заданиях, содержащихся в продукциях для промежуточных переменных, и представленный текстуально. Используется совместно с конфликтным алгоритмом ConflictSequentialStrategy.
	/// </summary>
	public sealed class SpecExtSelectionStrategy : SelectionStrategy
	{
		/// <summary>
		/// Название алгоритма разрешения конфликтного набора, SpecExt - Specific Extended.
		/// </summary>
		public const String StrategyName = "SpecExt";
		
		private static Boolean executeRule(Rule rule, RuleExecutionCollection executedRules, List<String> specVariables, Boolean specSet, Boolean checkCancel, ref Boolean isSuccess, out Boolean cancel)
		{
			// Only in the first pass: once specific variables exist, a rule that sets none of them
			// is not run here but deferred.
			if (checkCancel)
			{
				if (specSet && rule.AllSetVariables.ContainsAny(specVariables) == false)
				{
					cancel = true;
					
					return false;
				}
			}

			cancel = false;
			
			// With specific variables present, only branches setting one of them are executed.
			RuleExecutionType? executionType = specSet ? Rule.Execute(rule, ruleItem => ruleItem.SetVariables.ContainsAny(specVariables)) : Rule.Execute(rule);

			Boolean success = executionType.HasValue;
			
			// A canceled run is neither recorded nor allowed to add specific variables.
			if (rule.IsExecutionCanceled == false)
			{
				executedRules.Add(rule, success);
				
				if (success)
				{
					AddSpecVariables(executionType.Value, specVariables, rule);
					
					isSuccess = true;
				}
			}
			
			return success;
		}

		/// <summary>
		/// Создает экземпляр алгоритма SpecExt.
		/// </summary>
		public SpecExtSelectionStrategy() : base(StrategyName)
		{
			
		}
		
		/// <summary>
		/// Абстрактный метод, предназначенный для присваивания алгоритма выборки.
		/// </summary>
		protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
		{
			Boolean isSuccess = false;
			
			RuleExecutionCollection executedRules = new RuleExecutionCollection(null, false);
			
			// Список специфичных переменных логического вывода.
			List<String> specVariables = new List<String>();
			
			// Cостояние текущего вывода, то есть, существуют ли специфичные переменные, которые заполнили или которые могут
			// заполнить продукции.
			Boolean specSet = false;
			
			// Отображает состояние на закрытие неуспешных проверок состояния активными или заданными на более поздний срок
			// продукциями (отдельным списком).
			
			List<Rule> cancelingAndDelayedRules = new List<Rule>();
			
			Boolean manuallyInterrupting = false;
			
			while (conflictingSet.HasUnselectedRules)
			{
				Rule rule = conflictingSet.SelectNextRule();
				
				Boolean cancel;
			
				// The first pass runs each rule once; deferred and canceled rules are retried in
				// the second pass.
				Boolean success = executeRule(rule, executedRules, specVariables, specSet, true, ref isSuccess, out cancel);

				if (cancel == false)
				{
					if (rule.IsExecutionCanceled == false)
					{
						// The first successful rule switches on filtering by specific variables
						// for all later rules.
						if (success)
						{
							specSet = true;
						}
					}			
					else
					{
						cancelingAndDelayedRules.Add(rule);
						
						conflictingSet.DelayLastRule();
					}
				}
				else
				{
					cancelingAndDelayedRules.Add(rule);
					
					conflictingSet.DelayLastRule();
				}
				
				if (rule.RuleSet.IsInterruptionStateSet())
				{
					manuallyInterrupting = true;
					
					break;
				}
			}
			
			if (manuallyInterrupting == false)
			{
				// The retry runs only once some rule has succeeded; without that, the deferred
				// rules are never retried.
				if (specSet && cancelingAndDelayedRules.Count > 0)
				{
					// Перебранные продукции, выполнение которых не было отменено.
					List<Rule> examinedRules = new List<Rule>();
					
					do
					{
						examinedRules.Clear();
						
						foreach (Rule rule in cancelingAndDelayedRules)
						{
							Boolean cancel;
							
							// The retry skips the cancel check, so rules deferred for lacking
							// specific variables now run, still filtered to branches that set
							// them.
							executeRule(rule, executedRules, specVariables, specSet, false, ref isSuccess, out cancel);

							if (rule.IsExecutionCanceled == false)
							{
								examinedRules.Add(rule);
							}
							
						if (rule.RuleSet.IsInterruptionStateSet())
						{
							manuallyInterrupting = true;
							
							break;
						}
						}
						
						if (manuallyInterrupting)
						{
							break;
						}
						
						foreach (Rule rule in examinedRules)
						{
							cancelingAndDelayedRules.Remove(rule);
							
							conflictingSet.RemoveDelayedRule(rule);
						}
						
					} while (examinedRules.Count > 0 && cancelingAndDelayedRules.Count > 0);
				}
			}
			
			// Rules still deferred go back to the conflicting set, including after an
			// interruption.
			conflictingSet.ReturnDelayedRules();

			return new SelectionStrategyResult(executedRules, isSuccess);
		}
	}
}
