/*
 * Knowledge held in a rule set's collection, with operations to find, rename and remove it
 * together with the places that refer to it. FindReferences first confirms that this object is in
 * the parent collection of the given rule set. It then fills a KnowledgeReferencesFound through
 * the subclass's findReferences and freezes it. Rename and Remove each have two forms: one takes a
 * ready search result, which must belong to this object under its current name, and the other
 * takes a rule set and searches only when the operation needs it. Renaming updates the references
 * before the collection entry and the Name property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public abstract class KnowledgeInsideRuleSet : Knowledge
    {
        /// <summary>
        /// Returns the collection in the rule set that holds this kind of knowledge; Rule returns
        /// ruleSet.Rules.
        /// </summary>
        protected abstract IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet);
        /// <summary>
        /// Fills the result with references to this knowledge. FindReferences calls it once, before
        /// freezing the result.
        /// </summary>
        protected abstract void findReferences(KnowledgeReferencesFound foundReferences);

        /// <summary>
        /// Makes two checks. The result must have been built for this very instance, compared by
        /// reference and not by name. The name must also be unchanged since the search. For
        /// example, a result built while the name was "A" throws ObsoleteKnowledgeReferencesFound
        /// once the name is "B".
        /// </summary>
        private void checkFoundReferences(KnowledgeReferencesFound foundReferences)
        {
            if (!object.ReferenceEquals(foundReferences.Knowledge, this))
            {
                throw new RalsavelModelException("InvalidKnowledgeReferencesFound", String.Format("Найденные ссылки на знание не соответствуют данному знанию \"{0}\".", Name ?? String.Empty));
            }

            if (Name != foundReferences.KnowledgeName)
            {
                throw new RalsavelModelException("ObsoleteKnowledgeReferencesFound", String.Format("Найденные ссылки на знание устарели, поскольку имя знания было изменено с \"{0}\" на \"{1}\".", foundReferences.KnowledgeName ?? String.Empty, Name ?? String.Empty));
            }
        }
        /// <summary>
        /// Membership is tested with collection.Contains, so a rule set that does not hold this
        /// object is rejected before any search or change.
        /// </summary>
        private IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollectionAndCheckRuleSet(RuleSet ruleSet)
        {
            IKnowledgeCollection<KnowledgeInsideRuleSet> collection = getParentCollection(ruleSet);

            if (!collection.Contains(this))
            {
                throw new RalsavelModelException("InvalidKnowledgeReferencesFoundRuleSet", String.Format("Набор продукций \"{0}\", указанный в найденных ссылках на знание \"{1}\", не является родительским для этого знания.", ruleSet.Name ?? String.Empty, Name ?? String.Empty));
            }

            return collection;
        }

        /// <summary>
        /// Compares by the current Name string, not by object identity.
        /// </summary>
        protected bool ContainsThis(StringReferenceCollection collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            return collection.Contains(Name);
        }

        // Note: Эти методы предназначены только для внутреннего использования
        protected IEnumerable<Trigger> EnumerateAffectedTriggers(TriggerType affectedTriggerType, Func<IEnumerable<Trigger>> getEnumeratedTriggers)
        {
            if (getEnumeratedTriggers == null)
            {
                throw new ArgumentNullException("getEnumeratedTriggers");
            }

            // The getter is called once, right away. A null result counts as no triggers rather
            // than an error.
            IEnumerable<Trigger> enumeratedTriggers = getEnumeratedTriggers();
            
            // The filter is lazy and reads Name each time the sequence is enumerated. It keeps
            // triggers of the given type whose TargetName equals this name.
            return
                enumeratedTriggers == null
                ? Enumerable.Empty<Trigger>()
                : enumeratedTriggers.
                Where((Trigger trigger) =>
                {
                    return trigger.Type == affectedTriggerType && trigger.TargetName == this.Name;
                });
        }
        
        /// <summary>
        /// Removes every occurrence of oldName and adds newName at most once. For example, with two
        /// "A" entries and no "C", renaming A to C loops twice: the first pass adds "C" and the
        /// second only removes. The result has no "A" and a single "C". If newName is already
        /// present, no entry is added.
        /// </summary>
        protected static void RenameReferences(StringReferenceCollection referencesCollection, string oldName, string newName)
        {
            if(referencesCollection == null)
            {
                throw new ArgumentNullException("referencesCollection");
            }
            if(oldName == null)
            {
                throw new ArgumentNullException("oldName");
            }
            if(newName == null)
            {
                throw new ArgumentNullException("newName");
            }

            while(referencesCollection.Contains(oldName))
            {
                referencesCollection.Remove(oldName);

                // Имя знания может находиться в наборе ссылающихся имен несколько раз, параллельно с другими именами, поэтому мы блокируем дополнительное объявление имени знания в наборе
                if(!referencesCollection.Contains(newName))
                {
                    referencesCollection.Add(newName);
                }
            }
        }

        /// <summary>
        /// Scans both Rules and MetaRules of the rule set. Each item whose nested triggers include
        /// one of the given type aimed at this name gets a reference entry carrying those triggers.
        /// GetNestedTriggers is passed as a method group, so its triggers are enumerated only
        /// inside EnumerateAffectedTriggers.
        /// </summary>
        protected void FindTriggerReferences(TriggerType affectedTriggerType, RuleSet ruleSet, KnowledgeReferencesFound foundReferences)
        {
            if(ruleSet == null)
            {
                throw new ArgumentNullException("ruleSet");
            }
            if(foundReferences == null)
            {
                throw new ArgumentNullException("foundReferences");
            }

            findTriggerReferencesInCollection<Rule>(ruleSet.Rules, (Rule rule) =>
            {
                return rule.GetNestedTriggers<Trigger>;
            }, affectedTriggerType, foundReferences);

            findTriggerReferencesInCollection<MetaRule>(ruleSet.MetaRules, (MetaRule metaRule) =>
            {
                return metaRule.GetNestedTriggers<Trigger>;
            }, affectedTriggerType, foundReferences);
        }
        private void findTriggerReferencesInCollection<TKnowledge>(KnowledgeCollection<TKnowledge> knowledgeCollection, Func<TKnowledge, Func<IEnumerable<Trigger>>> getEnumeratedTriggersFunc, TriggerType affectedTriggerType, KnowledgeReferencesFound foundReferences)
            where TKnowledge : KnowledgeInsideRuleSet
        {
            foreach (TKnowledge currentKnowledge in knowledgeCollection)
            {
                // The sequence is lazy, so Any and the later AddOrGetRange each run the filter
                // over the nested triggers.
                IEnumerable<Trigger> triggers = EnumerateAffectedTriggers(affectedTriggerType, getEnumeratedTriggersFunc(currentKnowledge));
                if (triggers.Any())
                {
                    // Получаем существующую или добавляем новую ссылку на знание
                    KnowledgeReference reference = foundReferences.References.AddOrGet(currentKnowledge);
                    // Добавляем триггеры, ссылающиеся на знание
                    reference.Triggers.AddOrGetRange(triggers);
                }
            }
        }
        /// <summary>
        /// The collection returned by the membership check is not used; the call is kept only for
        /// its exception on a foreign rule set.
        /// </summary>
        public KnowledgeReferencesFoundModelData GetReferencesModelData(RuleSet ruleSet)
        {
            if (ruleSet == null)
            {
                throw new ArgumentNullException("ruleSet");
            }

            getParentCollectionAndCheckRuleSet(ruleSet);

            return new KnowledgeReferencesFoundModelData(this, ruleSet);
        }

        /// <summary>
        /// The search runs only while the new result still accepts additions. After filling, access
        /// is frozen with FreezingAccessType.All before the result is returned.
        /// </summary>
        public KnowledgeReferencesFound FindReferences(RuleSet ruleSet)
        {
            KnowledgeReferencesFoundModelData modelData = GetReferencesModelData(ruleSet);
            KnowledgeReferencesFound foundReferences = new KnowledgeReferencesFound(modelData);

            if(!foundReferences.AccessProvider.AdditionWasFrozen)
            {
                findReferences(foundReferences);

                foundReferences.AccessProvider.FreezeAccess(FreezingAccessType.All);
            }
            return foundReferences;
        }
        /// <summary>
        /// The result must come from FindReferences for this object under its current name, or
        /// checkFoundReferences throws before anything changes.
        /// </summary>
        public void Rename(string newName, KnowledgeReferencesFound foundReferences)
        {
            if(foundReferences == null)
            {
                throw new ArgumentNullException("foundReferences");
            }

            checkFoundReferences(foundReferences);
            rename(newName, foundReferences.RuleSet, () =>
            {
                return foundReferences;
            });

        }
        /// <summary>
        /// The search is deferred in a lambda, so it never runs when validation fails or the name
        /// stays the same.
        /// </summary>
        public void Rename(string newName, RuleSet ruleSet)
        {
            if (ruleSet == null)
            {
                throw new ArgumentNullException("ruleSet");
            }

            rename(newName, ruleSet, () =>
            {
                return FindReferences(ruleSet);
            });
        }
        /// <summary>
        /// Validates the name and membership first, then checks uniqueness. References are renamed
        /// while they still carry the old name, then the collection entry is renamed through
        /// ChangeName, and only then is Name set. The Name setter validates the value once more.
        /// </summary>
        private void rename(string newName, RuleSet ruleSet, Func<KnowledgeReferencesFound> getFoundReferences)
        {
            // Проверяем допустимость имени знания
            AssertProperty(Shared.Rules.KnowledgeRules.NameIsValid(newName), NameProperty);
            // Проверяем, есть ли ссылка на набор продукций
            IKnowledgeCollection<KnowledgeInsideRuleSet> collection = getParentCollectionAndCheckRuleSet(ruleSet);

            // Если новое имя знания совпадает со старым - выходим
            if (Name == newName)
            {
                // Returning here before the uniqueness check matters: otherwise this object's own
                // name would count as an existing duplicate.
                return;
            }

            // Проверяем, нет ли уже в наборе продукций знания с таким же именем
            bool knowledgeWithThisNameAlreadyExist = collection.Where((knowledge) => knowledge.Name == newName).Any();
            // Any other item in the collection already using newName stops the rename with an
            // assertion, before references are searched or changed.
            AssertProperty(!knowledgeWithThisNameAlreadyExist, NameProperty, String.Format("Набор продукций уже содержит знание, имеющее устанавливаемое имя \"{0}\".", newName));

            // Получаем существующие или находим ссылки на знание
            KnowledgeReferencesFound foundReferences = getFoundReferences();
            // Переименовываем знания и ссылки на них
            foundReferences.Rename(newName);
            // Изменяем имя текущего знания
            collection.ChangeName(this, newName);
            // Set last, after the references and the collection entry have been updated.
            Name = newName;
        }

        /// <summary>
        /// The default removes both the knowledge and its references; the result is checked against
        /// this object and its current name first.
        /// </summary>
        public void Remove(KnowledgeReferencesFound foundReferences, KnowledgeRemoveMethod removeMethod = KnowledgeRemoveMethod.KnowledgeAndReferences)
        {
            if (foundReferences == null)
            {
                throw new ArgumentNullException("foundReferences");
            }

            checkFoundReferences(foundReferences);
            remove(foundReferences.RuleSet, () =>
            {
                return foundReferences;
            }, removeMethod);
        }
        /// <summary>
        /// The search runs only when the chosen method includes removing references.
        /// </summary>
        public void Remove(RuleSet ruleSet, KnowledgeRemoveMethod removeMethod = KnowledgeRemoveMethod.KnowledgeAndReferences)
        {
            if (ruleSet == null)
            {
                throw new ArgumentNullException("ruleSet");
            }

            remove(ruleSet, () =>
            {
                return FindReferences(ruleSet);
            }, removeMethod);
        }
        /// <summary>
        /// Membership is checked even for ReferencesOnly. References are removed before the
        /// knowledge itself, while it is still in the collection.
        /// </summary>
        private void remove(RuleSet ruleSet, Func<KnowledgeReferencesFound> getFoundReferences, KnowledgeRemoveMethod removeMethod)
        {
            // Проверяем, есть ли ссылка на набор продукций
            IKnowledgeCollection<KnowledgeInsideRuleSet> collection = getParentCollectionAndCheckRuleSet(ruleSet);

            // Узнаем составляющие метода удаления
            bool removeReferences, removeKnowledge;
            getRemoveMethodComponents(removeMethod, out removeReferences, out removeKnowledge);

            // Если нужно удалить ссылки на удаляемое знание
            if (removeReferences)
            {
                // Получаем ссылки на удаляемое знание
                KnowledgeReferencesFound foundReferences = getFoundReferences();
                // Удаляем ссылки на знание
                foundReferences.Remove();
            }

            // Если нужно удалить знание
            if (removeKnowledge)
            {
                // Удаляем само знание
                collection.Remove(this);
            }
        }
        /// <summary>
        /// Splits the method into two flags. An undefined enum value gives both false, so remove
        /// then does only the membership check.
        /// </summary>
        private static void getRemoveMethodComponents(KnowledgeRemoveMethod removeMethod, out bool removeReferences, out bool removeKnowledge)
        {
            switch (removeMethod)
            {
                case KnowledgeRemoveMethod.KnowledgeAndReferences:
                    removeReferences = true;
                    removeKnowledge = true;
                    return;
                case KnowledgeRemoveMethod.ReferencesOnly:
                    removeReferences = true;
                    removeKnowledge = false;
                    return;
                case KnowledgeRemoveMethod.KnowledgeOnly:
                    removeReferences = false;
                    removeKnowledge = true;
                    return;
                default:
                    removeReferences = false;
                    removeKnowledge = false;
                    return;
            }
        }
    }
}
