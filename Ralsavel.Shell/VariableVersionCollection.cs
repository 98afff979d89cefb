namespace Ralsavel.Shell
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Ralsavel.ObjectModel;
	using Ralsavel.Shared.Rules;
	using Ralsavel.Shell.GlobalContext;
	using Ralsavel.Shell.Strategics;
	
	/// <summary>
	/// Коллекция версий значений переменной.
	/// </summary>
	public sealed class VariableVersionCollection : ObjectCollection<VariableVersion>, IEquatable<VariableVersionCollection>, ICloneable
	{
		/// <summary>
		/// Заготовка сообщения об ошибке, возникнувшей при попытке установки отрицательного значения.
		/// </summary>
		private const String throwIfNegativeTemplateString = "Значение метаданного \"{0}\" не может быть меньше нуля.";
		
		/// <summary>
		/// Заготовка сообщения об ошибке, возникнувшей при попытке установки неверного значения.
		/// </summary>
		private const String throwIfInvalidTemplateString = "Значение метаданного \"{0}\" задано неверно.";
		
		/// <summary>
		/// Лучшая версия значения переменной.
		/// </summary>
		private VariableVersion bestVersion;
		
		/// <summary>
		/// Блокировка операций корректировки фактора уверенности при взаимодействии версий значений переменной с данной коллекцией.
		/// </summary>
		private Boolean blockConfidenceFactorCorrection;
		
		/// <summary>
		/// Внутренний метод конструктора.
		/// </summary>
		private void construct(IEnumerable<VariableVersion> items)
		{
			// Items are added inside Initialize, so IsInitializing holds while they go in and
			// their confidence factors are kept as given, not corrected by the environment.
			Initialize(() => AddRange(items));
		}
		
		/// <summary>
		/// Внутренний метод получения корректного фактора уверенности в зависимости от переменной.
		/// </summary>
		private ConfidenceFactor getCorrectConfidenceFactor(ConfidenceFactor confidenceFactor)
		{
			// Correction is skipped when there is no variable, when a caller has blocked it, or
			// during initialization; in those cases the factor passes through unchanged.
			if (LinkedVariable == null || blockConfidenceFactorCorrection || IsInitializing)
			{
				return confidenceFactor;
			}
			
			return LinkedVariable.Environment.GetCurrentConfidenceFactor(confidenceFactor);
		}
		
		/// <summary>
		/// Внутренний метод получения корректной версии в зависимости от переменной.
		/// </summary>
		private VariableVersion getCorrectVersion(VariableVersion item)
		{
			// With a linked variable every incoming version is rebuilt against that variable, with
			// its factor corrected, so stored items never keep a link to another owner.
			if (LinkedVariable != null)
			{
				ConfidenceFactor confidenceFactor = getCorrectConfidenceFactor(item.ConfidenceFactor);
				
				return new VariableVersion(item.Value, confidenceFactor, LinkedVariable);
			}
			
			// With no variable, a version that belongs to another collection is copied and linked
			// to this one; a version already linked here is stored as it is.
			if (item.LinkedCollection != this)
			{
				return new VariableVersion(item, this);
			}
			
			return item;
		}
		
		/// <summary>
		/// Метод получения разделяемого метаданного.
		/// </summary>
		private T getSharedMetadata<T>(String variableName, String ruleSetName, Predicate<T> throwCondition, String throwTemplateString)
		{
			// An unlinked collection (a value computed by an operation) has no metadata of its
			// own, so it gets the defaults.
			Variable variable = LinkedVariable;
			if (variable == null)
			{
				return default(T);
			}
			ShellMetadata variableMetadata = variable.Metadata;
			
			T metadata;
			String mDataName;
			
			// Variable metadata wins over rule-set metadata of the same name; if neither has it,
			// default(T) is checked and returned.
			if (variableMetadata.ContainsItem(variableName))
			{
				mDataName = variableName;
				
				metadata = (T)variableMetadata[mDataName];
			}
			else
			{
				mDataName = ruleSetName;
				
				RuleSet ruleSet = variable.RuleSet;
				ShellMetadata ruleSetMetadata = ruleSet.Metadata;
				
				if (ruleSetMetadata.ContainsItem(mDataName))
				{
					metadata = (T)ruleSetMetadata[mDataName];
				}
				else
				{
					metadata = default(T);
				}
			}
			
			// The reported name is the one actually looked up, variable-level or rule-set-level,
			// so the message points at the source of the bad value.
			if (throwCondition(metadata))
			{
				throw new RalsavelShellException("InvalidMetadataValue", String.Format(throwTemplateString, mDataName));
			}
			
			return metadata;
		}
		
		/// <summary>
		/// Метод получения порога фактора уверенности. При загрузке базы знаний присутствует контроль вводимого значения, но при установке значений метаданных осуществляется только проверка на доступность и тип. Метод выполняет повторную проверку вынимаемого метаданного переменной, что позволяет свести к минимуму потребности во вспомогательной обработке при установке значений метаданных.
		/// </summary>
		private ConfidenceFactor getConfidenceFactorThreshold()
		{
			ConfidenceFactor threshold = getSharedMetadata<ConfidenceFactor>("CFThreshold", "CFThreshold",
			                                               confidenceFactor => !KnowledgeRules.ConfidenceFactorThresholdIsValid(confidenceFactor),
			                                               throwIfInvalidTemplateString);
			
			// Unknown means "no threshold" and is returned as is; any other value is normalised
			// first.
			if (threshold != ConfidenceFactor.Unknown)
			{
				return Knowledge.GetValidConfidenceFactor(threshold);
			}
			
			return threshold;
		}
		
		/// <summary>
		/// Метод получения количества версий. При загрузке базы знаний присутствует контроль вводимого значения, но при установке значений метаданных осуществляется только проверка на доступность и тип. Метод выполняет повторную проверку вынимаемого метаданного переменной, что позволяет свести к минимуму потребности во вспомогательной обработке при установке значений метаданных.
		/// </summary>
		private Int64 getVersionsCount()
		{
			return getSharedMetadata<Int64>("VersionsCount", "VersionsCount",
			                         versionsCount => !KnowledgeRules.VersionsCountThresholdIsValid(versionsCount),
			                         throwIfInvalidTemplateString);
		}
		
		/// <summary>
		/// Метод обновления лучшей версии значения переменной.
		/// </summary>
		private void updateBestVersion()
		{
			// Only drops the cached best version; BestVersion recomputes it lazily on the next
			// read.
			bestVersion = null;
		}
		
		/// <summary>
		/// Метод оценки лучшей версии значения переменной.
		/// </summary>
		private void evaluateBestVersion()
		{
			VariableVersion bestVersion = null;
			
			foreach (VariableVersion version in this)
			{
				// On equal factors the earliest version stays best, because only a strictly
				// greater factor replaces it.
				if (bestVersion == null)
				{
					bestVersion = version;
				}
				else if (version.ConfidenceFactor > bestVersion.ConfidenceFactor)
				{
					bestVersion = version;
				}
			}
			
			this.bestVersion = bestVersion;
		}
		
		/// <summary>
		/// Метод получения фактора полной точности.
		/// </summary>
		private ConfidenceFactor getFullPrecisionFactor()
		{
			if (LinkedVariable != null)
			{
				return LinkedVariable.FullPrecisionFactor;
			}
			
			return ConfidenceFactorGlobalContext.FullPrecisionFactor;
		}
		
		/// <summary>
		/// Выполняет внутренний метод обработки, предполагающий выполнение операции без вмешательства в нее корректировки фактора уверенности. По завершении выполнения метода блокировки операций корректировки фактора уверенности возвращается первоначальное значение.
		/// </summary>
		internal void BlockConfidenceFactorCorrectionInternal(Action action)
		{
			// The previous flag is restored in finally, so nested blocked calls and exceptions
			// from the action leave the outer state intact.
			Boolean savedState = blockConfidenceFactorCorrection;
			
			try
			{
				blockConfidenceFactorCorrection = true;
				
				action();
			}
			finally
			{
				blockConfidenceFactorCorrection = savedState;
			}
		}
		
		/// <summary>
		/// Переменная, связанная с данной коллекцией.
		/// </summary>
		public Variable LinkedVariable { get; private set; }
		
		/// <summary>
		/// Значение, связанное с данной коллекцией.
		/// </summary>
		public VariableValue LinkedValue { get; private set; }
		
		/// <summary>
		/// Сведения о типе значения переменной.
		/// </summary>
		public VariableType VariableType
		{
			get
			{
				if (LinkedVariable == null)
				{
					if (ReferenceEquals(LinkedValue, null))
					{
						return null;
					}
					
					return LinkedValue.VariableType;
				}
				
				return LinkedVariable.VariableType;
			}
		}
		
		/// <summary>
		/// Лучшая версия значения переменной.
		/// </summary>
		public VariableVersion BestVersion
		{
			get
			{
				// The cache is empty after any change; an empty collection returns null without a
				// scan.
				if (bestVersion == null && Count > 0)
				{
					evaluateBestVersion();
				}
				
				return bestVersion;
			}
		}

		/// <summary>
		/// Создает новый экземпляр коллекции версий значений переменной, связанный с указанной переменной или значением, и (необязательно) заполненный указанными элементами.
		/// </summary>
		public VariableVersionCollection(Variable linkedVariable = null, IEnumerable<VariableVersion> items = null) : base(null, false)
		{
			LinkedVariable = linkedVariable;
			// The linked value is taken from the variable at construction and is not refreshed if
			// the variable's value changes later.
			LinkedValue = linkedVariable != null ? linkedVariable.Value : null;
			
			construct(items);
		}

		/// <summary>
		/// Создает новый экземпляр коллекции версий значений переменной, связанный с указанной переменной и заполненный указанными элементами.
		/// </summary>
		public VariableVersionCollection(Variable linkedVariable, params VariableVersion[] items) : this(linkedVariable, (IEnumerable<VariableVersion>)items)
		{
			
		}

		/// <summary>
		/// Создает новый экземпляр коллекции версий значений переменной, связанный с указанным значением, и (необязательно) заполненный указанными элементами.
		/// </summary>
		public VariableVersionCollection(VariableValue linkedValue, IEnumerable<VariableVersion> items = null) : base(null, false)
		{
			LinkedVariable = null;
			LinkedValue = linkedValue;
			
			construct(items);
		}
		
		/// <summary>
		/// Создает новый экземпляр коллекции версий значений переменной, связанный с указанным значением, и заполненный указанными элементами.
		/// </summary>
		public VariableVersionCollection(VariableValue linkedValue, params VariableVersion[] items) : this(linkedValue, (IEnumerable<VariableVersion>)items)
		{
			
		}
		
		/// <summary>
		/// Метод добавления данных, содержащих значение и фактор уверенности.
		/// </summary>
		public void Add(Object value, ConfidenceFactor confidenceFactor)
		{
			VariableVersion version = new VariableVersion(value, confidenceFactor, LinkedVariable);
			
			Add(version);
		}
		
		/// <summary>
		/// Метод исключения версии из-под рассмотрения с учетом указанного фактора уверенности. Если СОЗ полной точности больше значения указанного фактора уверенности, то исключаемая версия переносится в базу с новым фактором уверенности. В противном случае версия просто исключается.
		/// </summary>
		public void Exclude(VariableVersion version, ConfidenceFactor confidenceFactor)
		{
			if (version == null)
			{
				throw new ArgumentNullException("version");
			}
			
			// The factor is validated before membership is checked, so a bad factor fails even for
			// a version that is not in the collection.
			confidenceFactor.Check();
			
			// Membership is by reference: an equal but distinct version object is rejected.
			if (this.Contains(version, Singleton<VariableVersionReferenceComparer>.Instance) == false)
			{
				throw new ArgumentException("Версия, указанная в методе Exclude, отсутствует в данной коллекции VariableVersionCollection.", "version");
			}
			
			ConfidenceFactor fullPrecisionFactor = getFullPrecisionFactor();
			
			// Below full precision the version is kept with a weakened factor. Example, if factors
			// run to 1: full 1, excluded with 0.3, gives intersection of the old factor with 0.7.
			if (confidenceFactor < fullPrecisionFactor)
			{
				ConfidenceFactor correctConfidenceFactor = getCorrectConfidenceFactor(confidenceFactor);
				
				ConfidenceFactor subtractConfidenceFactor = (ConfidenceFactor)(fullPrecisionFactor.GetMutableObject() - correctConfidenceFactor.GetMutableObject());
				
				ConfidenceStrategy selectedStrategy = GlobalThreadSafeContext<ConfidenceStrategyContext, ConfidenceStrategyGlobalContext>.CurrentContext.SelectedStrategy;
				
				ConfidenceFactor newConfidenceFactor = selectedStrategy.Intersection(version.ConfidenceFactor, subtractConfidenceFactor);
				
				Remove(version);
				
				// The new factor is already final, so correction is blocked while it is re-added;
				// the version moves to the end of the collection.
				BlockConfidenceFactorCorrectionInternal(() => Add(version.Value, newConfidenceFactor));
			}
			else
			{
				Remove(version);
			}
		}
		
		/// <summary>
		/// Метод получения версий значений переменной, составляющих набор версий с наибольшими факторами уверенности.
		/// </summary>
		public VariableVersion[] GetBestVersions(Int32 count)
		{
			// Zero or negative counts are rejected; a count larger than the collection returns all
			// versions in their stored order.
			if (count <= 0)
			{
				throw new ArgumentException(String.Format("Количество возвращаемых версий \"{0}\" должно быть больше нуля.", count), "count");
			}
			
			List<VariableVersion> bestVersions = new List<VariableVersion>(count);
			VariableVersion smallest = null;
			
			foreach (VariableVersion version in this)
			{
				if (bestVersions.Count < count)
				{
					bestVersions.Add(version);

					if (smallest == null)
					{
						smallest = version;
					}
					else if (version.ConfidenceFactor < smallest.ConfidenceFactor)
					{
						smallest = version;
					}
				}
				else if (version.ConfidenceFactor > smallest.ConfidenceFactor)
				{
					bestVersions.Remove(smallest);
					bestVersions.Add(version);

					smallest = null;

					foreach (VariableVersion bestVersion in bestVersions)
					{
						if (smallest == null)
						{
							smallest = bestVersion;
						}
						else if (bestVersion.ConfidenceFactor < smallest.ConfidenceFactor)
						{
							smallest = bestVersion;
						}
					}
				}
			}
			
			// The result is not sorted by factor.
			return bestVersions.ToArray();
		}
		
		/// <summary>
		/// Простой критерий, по которому принимается решение об успешности или неуспешности распознавания переменной: хотя бы одна версия значения переменной имеет фактор уверенности выше заранее установленного для переменной или базы знаний порога.
		/// </summary>
		public Boolean IsKnown()
		{
			if (Count > 0)
			{
				ConfidenceFactor confidenceFactorThreshold = getConfidenceFactorThreshold();
				
				// With no threshold set, any non-empty collection counts as known.
				if (confidenceFactorThreshold == ConfidenceFactor.Unknown)
				{
					return true;
				}
				
				// The threshold is inclusive here, which matches Update, where only versions
				// strictly below it are removed.
				return this.FirstOrDefault(version => version.ConfidenceFactor >= confidenceFactorThreshold) != null;
			}
			
			return false;
		}
		
		/// <summary>
		/// Метод, в котором прикладным образом описаны действия по обновлению значений переменной. В частности, удаление
		/// версий значений не удовлетворяющих порогу фактора уверенности, а также удаление версий с наименьшими факторами
		/// уверенности поверх установленного количества.
		/// </summary>
		public void Update()
		{
			if (LinkedVariable != null)
			{
				ConfidenceFactor factorThreshold = getConfidenceFactorThreshold();

				// Удаление версий значений, не достигнувших порога фактора уверенности.

				if (factorThreshold != ConfidenceFactor.Unknown)
				{
					List<VariableVersion> confidenceFactorReachedVersions = new List<VariableVersion>();
					
					foreach (VariableVersion version in this)
					{
						if (version.CF < factorThreshold)
						{
							confidenceFactorReachedVersions.Add(version);
						}
					}
					
					// Removal happens after the scan so the collection is not changed while it is
					// being enumerated.
					foreach (VariableVersion version in confidenceFactorReachedVersions)
					{
						Remove(version);
					}
				}

				// Удаление версий значений поверх порога версий, установленного в переменной или базе знаний.
				Int32 versionsCountThreshold = (Int32)getVersionsCount();
				
				if (versionsCountThreshold > 0)
				{
					Int32 versionsOver = Count - versionsCountThreshold;
					
					if (versionsOver > 0)
					{
						List<VariableVersion> removingVersions = new List<VariableVersion>();
						
						// Sorting is ascending by factor, so the weakest versions are the ones
						// removed; example: 5 versions with a limit of 3 removes the 2 lowest.
						var versions = this.OrderBy(version => version.ConfidenceFactor);
						
						foreach (VariableVersion version in versions)
						{
							versionsOver--;
							
							if (versionsOver < 0)
							{
								break;
							}
							
							removingVersions.Add(version);
						}
						
						foreach (VariableVersion version in removingVersions)
						{
							Remove(version);
						}
					}
				}
			}
		}

		/// <summary>
        /// Агрегирует версии значения переменной.
        /// </summary>
        public void AggregateVersions()
        {
            // Needs at least two versions to merge and a current confidence strategy.
            if (Count > 1 && Singleton<ConfidenceStrategyGlobalContext>.Instance.Current != null)
            {
	            IEnumerable<VariableVersion> aggregatedVersions = AggregateVersions(this, VariableType);
	            
	            // Aggregated factors are final, so re-adding them bypasses correction.
	            BlockConfidenceFactorCorrectionInternal(() =>
	            {
		            Clear();
		            
		            AddRange(aggregatedVersions);
	            });
            }
        }
        
		/// <summary>
		/// Метод добавления версии значения переменной в текущий обменный набор.
		/// </summary>
		public void SaveCheckpoint()
		{
			if (LinkedVariable != null)
			{
				LinkedVariable.Environment.CurrentStep.Transactions.AddVariableVersionsTransaction(LinkedVariable);
			}
		}
		
		/// <summary>
		/// Метод клонирования коллекции версий значений переменной.
		/// </summary>
		public Object Clone()
		{
			// The copy is linked to the same variable or value; with a variable its items pass
			// correction again as they are added.
			return LinkedVariable != null ? new VariableVersionCollection(LinkedVariable, this) : new VariableVersionCollection(LinkedValue, this);
		}
		
		/// <summary>
		/// Метод проверки является ли указанная коллекция равной данной. Для проверки равенства коллекций счетчики, образованные вызовом метода ICollection.Count экземпляров, должны иметь одинаковое значение, и для каждого элемента одной коллекции с одной стороны, должен существовать его эквивалент с другой стороны и наоборот.
		/// </summary>
		public Boolean Equals(VariableVersionCollection other)
		{
			if (other == null)
			{
				return false;
			}
			
			if (Count != other.Count)
			{
				return false;
			}
			
			foreach (VariableVersion version in this)
			{
				// Count plus one-way containment; with duplicate versions two collections with
				// different multiplicities can still compare equal.
				if (other.Contains(version) == false)
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Метод, в котором переопределено добавление в коллекцию, что необходимо было для приведения версии к данной коллекции и обновления лучшей версии.
		/// </summary>
		protected override void InsertItem(Int32 index, VariableVersion item)
		{
			VariableVersion version = getCorrectVersion(item);
			
			base.InsertItem(index, version);
			
			updateBestVersion();
		}

		/// <summary>
		/// Метод, в котором переопределена замена элемента коллекции, что необходимо было для приведения версии к данной коллекции и обновления лучшей версии.
		/// </summary>
		protected override void SetItem(Int32 index, VariableVersion item)
		{
			VariableVersion version = getCorrectVersion(item);
			
			base.SetItem(index, version);
			
			updateBestVersion();
		}

		/// <summary>
		/// Метод, в котором переопределено удаление экземпляра версии значения переменной, что необходимо было для обновления лучшей версии в зависимости от параметров экземпляра переменной.
		/// </summary>
		protected override void RemoveItem(Int32 index)
		{
			base.RemoveItem(index);
			
			updateBestVersion();
		}
		
		/// <summary>
		/// Метод, в котором переопределена очистка коллекции, что необходимо было для обновления лучшей версии.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			
			updateBestVersion();
		}

		/// <summary>
		/// Метод сравнения указанного объекта для определения равенства с текущим.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			if (obj == null)
			{
				return false;
			}
			
			VariableVersionCollection versionCollection = obj as VariableVersionCollection;
			
			return versionCollection != null && Equals(versionCollection);
		}

		/// <summary>
		/// Метод получения хэш-кода текущего объекта.
		/// </summary>
		public override Int32 GetHashCode()
		{
			// The XOR of item hashes ignores order, which agrees with the order-free Equals.
			return this.Aggregate(0, (hashCode, version) => hashCode ^ version.GetHashCode());
		}
		
		/// <summary>
        /// Метод агрегирования версий значений.
        /// </summary>
        public static IEnumerable<VariableVersion> AggregateVersions(IEnumerable<VariableVersion> items, VariableType variableType)
        {
	        if (items == null)
	        {
		        throw new ArgumentNullException("items");
	        }
	        
	        List<VariableVersion> versions = items.ToList();
	        ConfidenceStrategy strategy = GlobalThreadSafeContext<ConfidenceStrategyContext, ConfidenceStrategyGlobalContext>.CurrentContext.SelectedStrategy;
	        
	        List<VariableVersion> examinedList = new List<VariableVersion>();
	        List<VariableVersion> resultsList = new List<VariableVersion>();
        	
        	foreach (VariableVersion version1 in versions)
        	{
		        if (examinedList.Contains(version1) == false)
		        {
			        // Only values not yet merged are grouped; a value equal to an earlier group
			        // was already consumed there.
			        IEnumerable<VariableVersion> variableVersions = versions.Where(version2 => !ReferenceEquals(version1, version2) && examinedList.Contains(version2) == false && getObjectEquals(version1.Value, version2.Value, variableType));
			        
			        Boolean isSuccess = false;
			        ConfidenceFactor aggregatedConfidenceFactor = version1.ConfidenceFactor;
			        
			        foreach (VariableVersion version2 in variableVersions)
			        {
				        isSuccess = true;
				        
				        aggregatedConfidenceFactor = strategy.Aggregation(aggregatedConfidenceFactor, version2.ConfidenceFactor);
				        
				        examinedList.Add(version2);
			        }
			        
			        // A version with no equal partner stays untouched in the list; only groups of
			        // two or more are replaced by one merged version.
			        if (isSuccess)
			        {
				        examinedList.Add(version1);
				        
				        // The merged version carries no link; the collection relinks it when it is
				        // added back.
				        VariableVersion aggregationResult = new VariableVersion(version1.Value, aggregatedConfidenceFactor);
				        
				        resultsList.Add(aggregationResult);
			        }
		        }
        	}
        	
	        // Merged originals are removed and the merged results are added at the end, so the
	        // order of the output differs from the input.
	        foreach (VariableVersion version in examinedList)
	        {
		        versions.Remove(version);
	        }
        	
	        versions.AddRange(resultsList);
        	
	        return versions;
        }

        /// <summary>
        /// Сравнивает значения с учетом типа переменной. В случае, если тип переменной = null, сравнивает объекты при помощи ReferenceEquals и Equals, а если он не равен null, то вызывается метод VariableType.Equals. 
        /// </summary>
        private static Boolean getObjectEquals(Object obj1, Object obj2, VariableType variableType)
        {
        	// Without a type the comparison falls back to reference identity and then object
        	// Equals; two nulls are equal.
        	if (variableType == null)
	        {
		        if (ReferenceEquals(obj1, obj2))
		        {
			        return true;
		        }
		        
		        if (ReferenceEquals(obj1, null))
		        {
			        return false;
		        }
		        
		        return obj1.Equals(obj2);
	        }
        	
	        return variableType.Equals(obj1, obj2);
        }
	}
}
