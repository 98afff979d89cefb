using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.ComponentModel;
using System.Threading;

namespace Ralsavel.Resources
    {
    /// <summary>
    /// Предоставляет методы для коллекции <c>Resource</c>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Коллекция позволяет формировать иерархическую структуру (деревья) коллекций <c>ResourceCollection</c>.
    /// Каждая коллекция может содержать как экземпляры <c>Resource</c>, так и дочерние коллекции.
    /// </para>
    /// <para>
    /// Для загрузки данных из внешних источников и сохранения в них данных класс реализует интерфейсы
    /// <c>IFileUseable</c>, <c>ISaveable</c> и <c>ILoadable</c>. В рамках операций сохранения и
    /// загрузки происходит рекурсивный обход дочерних коллекций <c>ResourceCollection</c>.
    /// </para>
    /// <para>
    /// При инициализации (конструкторах) коллекции можно устанавливать провайдера элементов <c>Resource</c>,
    /// расширяющих их функциональность. Для каждой коллекции (<c>ResourceCollection</c>) устанавливается
    /// свой провайдер расширений для <c>Resource</c>. Дочерние коллекции будут использовать провайдер родителя,
    /// если им не был специально задан индивидуальный провайдер.
    /// </para>
    /// <para>
    /// Установка провайдера поиска поведения (<c>ResourceBehaviourProvider</c>) и использование родительского
    /// провайдера так же происходит как и для провайдера расширений.
    /// </para>
    /// <para>
    /// Доступ к методам реализующим доступ к элементам и дочерним коллекциям (<c>Get</c>, <c>GetCollection</c>,
    /// <c>Set</c>, <c>SetCollection</c>, <c>Has</c>, <c>HasCollection</c>, <c>Remove</c>, <c>RemoveCollection</c>,
    /// <c>Reset</c>, <c>ResetCollection</c>, <c>ResourceDoWork</c>, <c>CollectionDoWork</c>) осуществляется по
    /// идентификатору, который може задаваться с помощью относительного пути. Разделителем пути выступает
    /// символ прямого слэша (/). Для спецификации текущей коллекции используется точка (.), для родительской
    /// &quot;..&quot;, а для корневой &quot;/&quot;.
    /// </para>
    /// <para>
    /// При задании пути коллекции для получения к ним доступа используются асимметричные методы, то есть
    /// есть несколько вариантов обработки пути -- когда указанного пути не существует.
    /// <c>Get</c>, <c>Remove</c> и <c>Reset</c> просто работают с указанным путем. Попытка осуществить, например,
    /// чтение из коллекции <c>Get</c>, которой не существует приводит в генерации исключения
    /// <c>ResourceCollectionException</c>. Для того чтобы &quot;закапываться в дерево кооллекций&quot; можно
    /// использовать методы <c>Set</c>, в рамках которых происходит при необходимости расширение структуры.
    /// То есть, если задаётся путь &quot;./coll/res&quot; которого не существует, то в рамках операции Set
    /// создаётся ресурс &quot;res&quot;, а если не существует &quot;coll&quot;, сначала создаётся коллекция
    /// &quot;coll&quot;.
    /// </para>
    /// <para>
    /// Создание дочерних коллекций через <c>AddCollection</c> комментариев не требует.
    /// </para>
    /// <para>
    /// При добавлении <c>Resource</c> и дочерних коллекций (<c>AddCollection</c>) клонирования не происходит.
    /// То есть добавление возможно только к одной такой коллекции и только в одном экземпляре в структуру.
    /// Для того чтобы нарушить эту обязательную целостность можно использовать производителя копий этих объектов,
    /// доступного через интерфейс <c>ICloneable</c>. Внимание! При клонировании дочерние коллекции будут
    /// относится к первоначальной коллекции и их корректный родитель будет доступен в свой Parent.
    /// </para>
    /// <para>
    /// Данный класс и его базовые классы поддерживают идиому освобождения <c>Dispose</c>.
    /// </para>
    /// </remarks>
	[Serializable] 
    public sealed class ResourceCollection : MarshalByRefObject, IFileUseable, ISaveable, ILoadable, IResettable,
        IValueComparable, IDeepCloneable, ICloneable, IDisposable, IManagedEvents
    	{
        #region internal fields

        #region const jdIdent

        /// <summary>
        /// Marker written at the start of every block; load compares exactly dirId.Length
        /// characters with it.
        /// </summary>
        private const string dirId = "RC";

        #endregion

        #region fields

        /// <summary>
        /// Для хранения элементов <c>Resource</c>.
        /// </summary>
        private Dictionary<Identifier, Resource> resources;

        /// <summary>
        /// Для предоставления методов расширения <c>CustomData</c> элементов <c>Resource</c>.
        /// </summary>
        CustomResourceProvider provider;

        /// <summary>
        /// Для предоставления методов поведения <c>ResourceBehaviour</c> элементов <c>Resource</c>.
        /// </summary>
        ResourceBehaviourProvider behaviour;

        /// <summary>
        /// Идентификатор текущей коллекции, если <c>null</c> то это корневая коллекция.
        /// </summary>
        Identifier name;

        /// <summary>
        /// Родительская коллекция, если <c>null</c> то это корневая коллекция.
        /// </summary>
        ResourceCollection parent;

        /// <summary>
        /// Для хранения дочерних коллекций <c>ResourceCollection</c>.
        /// </summary>
        Dictionary<Identifier, ResourceCollection> collections;

        /// <summary>
        /// Флаг, при установке которого коллекция ресурсов доступна только как прямой адрес и не
        /// попадает в обзор при перечислениях.
        /// </summary>
		[NonSerialized]
        bool hiddenFlag;
        
        /// <summary>
        /// Флаг, при установке которого коллекция ресурсов не может использоваться на запись с помощью
        /// команд чтения-записи. Такая коллекция будет использоваться только на чтение. Кроме того,
        /// при установке этого флага будут запрещены любые операции, направленные на работу
        /// с элементами и коллекциями данной <c>ResourceCollection</c> (<c>Set(ResourceCollection)</c>,
        /// <c>SetCollection(string, ResourceCollection)</c>, <c>Add(Resource)</c>, <c>Add(Resource, string)</c>,
        /// <c>AddCollection(ResourceCollection)</c>, <c>AddCollection(ResourceCollection, string)</c>,
        /// <c>AddCollection(string)</c>, <c>RemoveCollection(string)</c>, <c>TryRemoveCollection(string)</c>,
        /// <c>ResetCollection(string)</c>, <c>TryResetCollection(string)</c>).
        /// </summary>
		[NonSerialized]
        private bool readOnlyFlag;

        /// <summary>
        /// Флаг игнорирования флага <c>HiddenFlag</c> при операциях шлуза.
        /// </summary>
		[NonSerialized]
        private bool ignoreInnerHiddenCommandFlag;

        /// <summary>
        /// Теневая форма флага игнорирования флага <c>HiddenFlag</c> при операциях шлуза.
        /// </summary>
		[NonSerialized]
        private bool shadowIgnoreInnerHiddenCommandFlag;
        
        /// <summary>
        /// Флаг игнорирования флага <c>ReadOnlyFlag</c> при операциях шлуза.
        /// </summary>
		[NonSerialized]
        private bool ignoreReadOnlyCommandFlag;

        /// <summary>
        /// Флаг игнорирования флага <c>ReadOnlyFlag</c> при операциях шлуза объектов (<c>Resource</c>).
        /// </summary>
		[NonSerialized]
        private bool ignoreInnerReadOnlyCommandFlag;

        /// <summary>
        /// Флаг необходимости не сохранения дефолтного значения для элементов <c>Resource</c> текущей и
        /// всех дочерних коллекций <c>ResourceCollection</c>.
        /// </summary>
        private bool dontSaveDefaultValueFlag;

        /// <summary>
        /// Родительский вариант флага не сохранения дефолтных значений.
        /// </summary>
        private bool parentDontSaveDefaultValueFlag = true;

        /// <summary>
        /// Флаг, показывающий факт использования CRC при сохранении блоков данных.
        /// </summary>
        private bool useCrcSaveCheckingFlag;
        
        /// <summary>
        /// Для обозначения успешного завершения операции загрузки или сохранения.
        /// </summary>
        [NonSerialized]
        private bool successFlag;
        
        /// <summary>
        /// Контрольная сумма блока данных, выполняющего сохранение/загрузку объекта.
        /// </summary>
        [NonSerialized]
        private long crc;
        
        /// <summary>
        /// Размер поля данных блока данных, выполняющего сохранение/загрузку объекта.
        /// </summary>
        [NonSerialized]
        private uint length;
        
        /// <summary>
        /// Размер поля данных блока данных, но не включая поля <c>CRC</c> и <c>Length</c> структуры блока,
        /// выполняющего сохранения/загрузки объекта.
        /// </summary>
        [NonSerialized]
        private uint crcLength;
        
        /// <summary>
        /// Имя текущей коллекции ресурсов, загружаемых при операции <c>Load</c>.
        /// </summary>
        [NonSerialized]
        private string loadingCollection;
        
        /// <summary>
        /// <c>true</c> если был вызван метод <c>IDisposable.Dispose</c>. Любые методы childs класса
        /// для объекта в данном состоянии ведут себя непредсказуемо.
        /// </summary>
        [NonSerialized]
        private bool isDisposed;

        #endregion

        #region events

        #region Event declares

        [field: NonSerialized]
        private EventHandler nameChanged;
        [field: NonSerialized]
        private EventHandler parentChanged;
        [field: NonSerialized]
        private CancelEventHandler customProviderChanging;
        [field: NonSerialized]
        private EventHandler customProviderChanged;
        [field: NonSerialized]
        private CancelEventHandler behaviourProviderChanging;
        [field: NonSerialized]
        private EventHandler behaviourProviderChanged;
        [field: NonSerialized]
        private EventHandler hiddenFlagChanged;
        [field: NonSerialized]
        private EventHandler readOnlyFlagChanged;
        [field: NonSerialized]
        private EventHandler dontSaveDefaultValueFlagChanged;
        [field: NonSerialized]
        private EventHandler parentDontSaveDefaultValueFlagChanged;
        [field: NonSerialized]
        private CancelEventHandler resetting;
        [field: NonSerialized]
        private EventHandler resetted;
        [field: NonSerialized]
        private CancelEventHandler resettingCollections;
        [field: NonSerialized]
        private EventHandler resettedCollections;
        [field: NonSerialized]
        private CancelEventHandler clearing;
        [field: NonSerialized]
        private EventHandler cleared;
        [field: NonSerialized]
        private CancelEventHandler clearingCollections;
        [field: NonSerialized]
        private EventHandler clearedCollections;
        [field: NonSerialized]
        private ResourceCancelEventHandler resourceAdding;
        [field: NonSerialized]
        private ResourceEventHandler resourceAdded;
        [field: NonSerialized]
        private ResourceCancelEventHandler resourceRemoving;
        [field: NonSerialized]
        private ResourceEventHandler resourceRemoved;
        [field: NonSerialized]
        private ResourceCancelEventHandler resourceResetting;
        [field: NonSerialized]
        private ResourceEventHandler resourceResetted;
		[field: NonSerialized]
        private ResourceCancelEventHandler resourceChanging;
        [field: NonSerialized]
        private ResourceEventHandler resourceChanged;
        [field: NonSerialized]
        private ResourceCollectionCancelEventHandler resourceCollectionAdding;
        [field: NonSerialized]
        private ResourceCollectionEventHandler resourceCollectionAdded;
        [field: NonSerialized]
        private ResourceCollectionCancelEventHandler resourceCollectionRemoving;
        [field: NonSerialized]
        private ResourceCollectionEventHandler resourceCollectionRemoved;
        [field: NonSerialized]
        private ResourceCollectionCancelEventHandler resourceCollectionResetting;
        [field: NonSerialized]
        private ResourceCollectionEventHandler resourceCollectionResetted;
		[field: NonSerialized]
        private ResourceCollectionCancelEventHandler resourceCollectionChanging;
        [field: NonSerialized]
        private ResourceCollectionEventHandler resourceCollectionChanged;
        [field: NonSerialized]
        private LoadCancelEventHandler loading;
        [field: NonSerialized]
        private LoadEventHandler loaded;
        [field: NonSerialized]
        private SaveCancelEventHandler saving;
        [field: NonSerialized]
        private SaveEventHandler saved;
        [field: NonSerialized]
        private EventHandler disposing;
        [field: NonSerialized]
        private EventHandler disposed;
        [field: NonSerialized]
        private CancelEventHandler resourcesUpdating;
        [field: NonSerialized]
        private EventHandler resourcesUpdated;
        [field: NonSerialized]
        private CancelEventHandler crcLoadChecking;
        [field: NonSerialized]
        private EventHandler crcLoadChecked;
        [field: NonSerialized]
        private CancelEventHandler crcSaveChecking;
        [field: NonSerialized]
        private EventHandler crcSaveChecked;
        [field: NonSerialized]
        private EventHandler useCrcSaveCheckingFlagChanged;
        [field: NonSerialized]
        private LoadObjectCancelEventHandler resourceLoading;
        [field: NonSerialized]
        private LoadObjectCancelEventHandler resourceCollectionLoading;
        [field: NonSerialized]
        private LoadResourceEventHandler resourceLoaded;
        [field: NonSerialized]
        private LoadCollectionEventHandler resourceCollectionLoaded;
        [field: NonSerialized]
        private SaveResourceCancelEventHandler resourceSaving;
        [field: NonSerialized]
        private SaveCollectionCancelEventHandler resourceCollectionSaving;
        [field: NonSerialized]
        private SaveResourceEventHandler resourceSaved;
        [field: NonSerialized]
        private SaveCollectionEventHandler resourceCollectionSaved;
        #endregion

        #region OnSmthChangings

        /// <summary>
        /// Raises the event here and then in each ancestor, one level at a time. The ancestor's
        /// handlers start from the local Cancel value, and their final value replaces it, so an
        /// ancestor can cancel an item or allow one that was cancelled here.
        /// </summary>
        private void OnResourceLoading(LoadObjectCancelEventArgs e)
            {
            if (resourceLoading != null)
                {
                resourceLoading(this, e);
                }

            if (parent != null)
                {
                // The ancestor sees the id with this collection's name in front; for example "w"
                // in child "ui" arrives at the parent as "ui/w".
                LoadObjectCancelEventArgs r = getParentEventArgs(e);
                parent.OnResourceLoading(r);
                e.Cancel = r.Cancel;
                }
            }

        private void OnResourceCollectionLoading(LoadObjectCancelEventArgs e)
            {
            if (resourceCollectionLoading != null)
                {
                resourceCollectionLoading(this, e);
                }

            if (parent != null)
                {
                LoadObjectCancelEventArgs r = getParentEventArgs(e);
                parent.OnResourceCollectionLoading(r);
                e.Cancel = r.Cancel;
                }
            }

        /// <summary>
        /// A completion event is not cancellable, so nothing is copied back from the ancestor.
        /// </summary>
        private void OnResourceLoaded(LoadResourceEventArgs e)
            {
            if (resourceLoaded != null)
                {
                resourceLoaded(this, e);
                }

            if (parent != null)
                {
                parent.OnResourceLoaded(getParentEventArgs(e));
                }
            }

        private void OnResourceCollectionLoaded(LoadCollectionEventArgs e)
            {
            if (resourceCollectionLoaded != null)
                {
                resourceCollectionLoaded(this, e);
                }

            if (parent != null)
                {
                parent.OnResourceCollectionLoaded(getParentEventArgs(e));
                }
            }

        /// <summary>
        /// Same bubbling as OnResourceLoading. An ancestor's final Cancel value decides whether the
        /// resource is written.
        /// </summary>
        private void OnResourceSaving(SaveResourceCancelEventArgs e)
            {
            if (resourceSaving != null)
                {
                resourceSaving(this, e);
                }

            if (parent != null)
                {
                SaveResourceCancelEventArgs r = getParentEventArgs(e);
                parent.OnResourceSaving(r);
                e.Cancel = r.Cancel;
                }
            }

        /// <summary>
        /// Same bubbling for child collections. An ancestor's final Cancel value decides whether
        /// the child block is written.
        /// </summary>
        private void OnResourceCollectionSaving(SaveCollectionCancelEventArgs e)
            {
            if (resourceCollectionSaving != null)
                {
                resourceCollectionSaving(this, e);
                }

            if (parent != null)
                {
                SaveCollectionCancelEventArgs r = getParentEventArgs(e);
                parent.OnResourceCollectionSaving(r);
                e.Cancel = r.Cancel;
                }
            }

        private void OnResourceSaved(SaveResourceEventArgs e)
            {
            if (resourceSaved != null)
                {
                resourceSaved(this, e);
                }

            if (parent != null)
                {
                parent.OnResourceSaved(getParentEventArgs(e));
                }
            }

        private void OnResourceCollectionSaved(SaveCollectionEventArgs e)
            {
            if (resourceCollectionSaved != null)
                {
                resourceCollectionSaved(this, e);
                }

            if (parent != null)
                {
                parent.OnResourceCollectionSaved(getParentEventArgs(e));
                }
            }

        #endregion

        #endregion

        #region methods

        #region health

        /// <summary>
        /// A resource that is not read-only, or whose own IgnoreReadOnlyCommandFlag is set, is
        /// always accepted. A read-only resource without that flag is accepted only when the caller
        /// passes its saved IgnoreInnerReadOnlyCommandFlag.
        /// </summary>
        private static bool canApplyResourceAction(Resource resource, bool ignoreInnerReadOnlyCommandFlag)
            {
            if (resource.ReadOnlyFlag && !resource.IgnoreReadOnlyCommandFlag)
                {
                return !resource.ReadOnlyFlag || ignoreInnerReadOnlyCommandFlag;
                }

            return true;
            }

        /// <summary>
        /// Same rule as canApplyResourceAction, applied to a child collection's ReadOnlyFlag and
        /// IgnoreReadOnlyCommandFlag.
        /// </summary>
        private static bool canApplyCollectionAction(ResourceCollection collection, bool ignoreInnerReadOnlyCommandFlag)
            {
            if (collection.ReadOnlyFlag && !collection.IgnoreReadOnlyCommandFlag)
                {
                return !collection.ReadOnlyFlag || ignoreInnerReadOnlyCommandFlag;
                }

            return true;
            }

        /// <summary>
        /// Returns false when the given collection is this one or any collection below it, compared
        /// by reference.
        /// </summary>
        private bool isUniqueCollection(ResourceCollection collection)
            {
            if (this == collection)
                {
                return false;
                }

            foreach (ResourceCollection c in collections.Values)
                {
                bool flag = c.isUniqueCollection(collection);

                if (!flag)
                    {
                    return false;
                    }
                }

            return true;
            }

        /// <summary>
        /// With seekFromRoot the search covers the whole tree this collection belongs to, not only
        /// its own subtree.
        /// </summary>
        private bool isUniqueCollection(ResourceCollection collection, bool seekFromRoot)
            {
            return seekFromRoot ? getRootCollection().isUniqueCollection(collection, false) : isUniqueCollection(collection);
            }

        /// <summary>
        /// Returns false when the same Resource instance is stored anywhere in this subtree,
        /// compared by reference. Equal values stored in different instances do not count.
        /// </summary>
        private bool isUniqueResource(Resource resource)
            {
            foreach (Resource r in resources.Values)
                {
                if (r == resource)
                    {
                    return false;
                    }
                }

            foreach (ResourceCollection c in collections.Values)
                {
                bool flag = c.isUniqueResource(resource);

                if (!flag)
                    {
                    return false;
                    }
                }

            return true;
            }

        private bool isUniqueResource(Resource resource, bool seekFromRoot)
            {
            return seekFromRoot ? getRootCollection().isUniqueResource(resource, false) : isUniqueResource(resource);
            }

        #endregion
        #region exception throwers

        private void checkResourceEmpty(string key)
            {
            if (key == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId,
                    "Идентификатор ресурса должен быть задан");
                }

            if (key.Length == 0)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId,
                    "Идентификатор ресурса не может быть пустым");
                }
            }

        private void checkCollectionEmpty(string collection)
            {
            if (collection == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "Идентификатор коллекции ресурсов должен быть задан");
                }

            if (collection.Length == 0)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "Идентификатор коллекции ресурсов не может быть пустым");
                }
            }

        private void checkResourceExist(Identifier key)
            {
            if (resources.ContainsKey(key))
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId,
                        "Ресурс с заданным идентификатором уже существует");
                }
            }

        private void checkCollectionExist(Identifier collection)
            {
            if (collections.ContainsKey(collection))
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "Коллекция с указанным идентификатором уже существует");
                }
            }

        /// <summary>
        /// The collection must not already be the root or any node of this tree. Otherwise one
        /// instance would sit at two places, or a collection would contain itself.
        /// </summary>
        private void checkCollectionUnique(ResourceCollection collection)
            {
            if (!isUniqueCollection(collection, true))
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidAssignment,
                    "Попытка добавления коллекции ресурсов, которая уже встречается в дереве коллекций и нарушает его целостность");
                }
            }

        private void throwResourceReadOnly(Resource resource)
            {
            throw new ResourceException(resource, ResourceExceptionType.ResourceReadOnly,
                "Попытка изменения объекта Resource, если флаг ReadOnly установлен");
            }

        private void throwCollectionReadOnly()
            {
            throw new ResourceCollectionException(this, ResourceCollectionExceptionType.CollectionReadOnly,
                "Попытка изменения объекта ResourceCollection, если флаг ReadOnly установлен");
            }

        /// <summary>
        /// This is the gate for the collection. IgnoreReadOnlyCommandFlag opens it for exactly one
        /// check and is cleared here whether or not it was needed, so every guarded operation
        /// consumes it.
        /// </summary>
        private bool isCollectionReadOnly()
            {
            bool result = readOnlyFlag && !ignoreReadOnlyCommandFlag;
            // Cleared before returning, so even a check on a collection that is not read-only uses
            // up a pending ignore flag.
            ignoreReadOnlyCommandFlag = false;
            return result;
            }

        private void checkCollectionReadOnly()
            {
            if (isCollectionReadOnly())
                {
                throwCollectionReadOnly();
                }
            }

        #endregion
        #region common

        /// <summary>
        /// The hidden override is also one-shot. It is copied into the shadow field that the path
        /// walk reads for the rest of this call, then cleared so the next public call starts
        /// without it.
        /// </summary>
        private void useIgnoreHidden()
            {
            shadowIgnoreInnerHiddenCommandFlag = ignoreInnerHiddenCommandFlag;
            ignoreInnerHiddenCommandFlag = false;
            }

        /// <summary>
        /// Only providers the resource lacks are filled in. A resource that brings its own keeps
        /// them, and later provider changes reach resources only through the Update methods.
        /// </summary>
        private void addResource(Resource resource, Identifier Id)
            {
            if (resource.CustomProvider == null)
                {
                resource.CustomProvider = CustomProvider;
                }

            if (resource.BehaviourProvider == null)
                {
                resource.BehaviourProvider = BehaviourProvider;
                }

            resources.Add(Id, resource);
            }

        /// <summary>
        /// Builds the path from this collection up to the root, using each collection's own Name;
        /// the root's name is left out. Example: "w" in a child named "ui" of the root gives
        /// "/ui/w".
        /// </summary>
        private string getFullPath(string id)
            {
            string reserve = id.StartsWith("/") ? id : "/" + id;
            return parent == null ? reserve : parent.getFullPath(Name + reserve);
            }

        /// <summary>
        /// With the parent flag set, the value comes from the nearest ancestor whose parent flag is
        /// clear, or from the root. Example: root value true and a child left at its default gives
        /// true for the child.
        /// </summary>
        private bool getDontSaveDefaultValueFlag()
            {
            if (parentDontSaveDefaultValueFlag)
                {
                return parent != null ? parent.getDontSaveDefaultValueFlag() : dontSaveDefaultValueFlag;
                }

            return dontSaveDefaultValueFlag;
            }

        private void checkParentNull()
            {
            if (parent == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "У заданной коллекции ресурсов отсутствует родитель");
                }
            }

        /// <summary>
        /// Raises ResourceRemoving, which handlers can cancel, then removes the entry. The instance
        /// is disposed only when no other key in the whole tree still refers to it.
        /// </summary>
        private bool removeResource(Identifier key, Resource resource)
            {
            ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, resource);
            OnResourceRemoving(e);

            if (e.Cancel)
                {
                return false;
                }

            // The entry is removed before the uniqueness check, so the check sees the tree without
            // it.
            resources.Remove(key);
            OnResourceRemoved(new ResourceEventArgs(key.Name, resource));

            // The same instance may be stored under another key or in another collection, and
            // disposing it then would break that entry.
            if (isUniqueResource(resource, true))
                {
                resource.Dispose();
                }

            return true;
            }

        private bool resetResource(Identifier key, Resource resource)
            {
            ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, resource);
            OnResourceResetting(e);

            if (e.Cancel)
                {
                return false;
                }

            // The resource's own read-only gate is opened for this one reset; callers have already
            // decided with canApplyResourceAction that a reset is allowed.
            resource.IgnoreReadOnlyCommandFlag = true;
            resource.Reset();
            OnResourceResetted(new ResourceEventArgs(key.Name, resource));
            return true;
            }

        private ResourceCollection getRootCollection()
            {
            ResourceCollection c = this;
            while (c.parent != null)
                {
                c = c.parent;
                }

            return c;
            }

        /// <summary>
        /// Resolves the first path segment to zero or more collections. "." is this collection,
        /// ".." the parent (which must exist), "/" the root, an exact name one child, and a mask
        /// every matching child.
        /// </summary>
        private List<ResourceCollection> getCollections(SplitIdPathResult path, bool throwExceptions)
            {
            List<ResourceCollection> collections = new List<ResourceCollection>();

            switch (path.FirstDir)
                {
                case ".":
                    {
                    collections.Add(this);
                    break;
                    }

                case "..":
                    {
                    checkParentNull();
                    collections.Add(parent);
                    break;
                    }

                case "/":
                    {
                    collections.Add(getRootCollection());
                    break;
                    }

                default:
                    {
                    if (ResourceTools.IdentifierIsValid(path.FirstDir))
                        {
                        Identifier id = new Identifier(path.FirstDir);

                        // An exact name finds a child even when it is hidden.
                        if (this.collections.ContainsKey(id))
                            {
                            collections.Add(this.collections[id]);
                            }
                        }
                    else
                        {
                        // Here FirstDir is a mask. Hidden children are left out unless the hidden
                        // override was taken for this call.
                        foreach (Identifier id in this.collections.Keys)
                            {
                            ResourceCollection c = this.collections[id];

                            if (!c.HiddenFlag || shadowIgnoreInnerHiddenCommandFlag)
                                {
                                if (ResourceTools.IdentifierIsCoincident(id.Name, path.FirstDir))
                                    {
                                    collections.Add(c);
                                    }
                                }
                            }
                        }

                    break;
                    }
                }

            if (collections.Count == 0)
                {
                // Only an exact name that is missing throws. A mask with no match returns an empty
                // list so that the caller can treat it as "nothing found".
                if (throwExceptions && ResourceTools.IdentifierIsValid(path.FirstDir))
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                        "Коллекции " + path.FirstDir + ", заданной в пути к идентификатору или маске, не существует");
                    }
                }

            return collections;
            }

        private List<ResourceCollection> getCollections(SplitIdPathResult path)
            {
            return getCollections(path, true);
            }

        /// <summary>
        /// Follows the path down to the collection that holds its last segment. The walk descends
        /// one segment per pass, and when no directory segment is left the remaining text is
        /// returned in lastName. A missing exact collection name throws.
        /// </summary>
        private ResourceCollection getCollection(string id, out string lastName)
            {
            ResourceTools.ValidateIdentifierPath(id);
            ResourceCollection current = this;
            SplitIdPathResult path = getSplitPath(id);

            while (!path.FirstDir.Equals(""))
                {
                List<ResourceCollection> collections = current.getCollections(path);
                // When a segment is a mask, only the first matching collection is followed.
                current = collections[0];
                path = getSplitPath(path.SplittedPath);
                }

            lastName = path.SplittedPath;
            return current;
            }

        /// <summary>
        /// Like getCollection, but the last segment names a collection rather than a resource. The
        /// special names ".", ".." and "/" are handled before the dictionary lookup.
        /// </summary>
        private ResourceCollection getLastCollection(string id, out string name)
            {
            ResourceCollection result = getCollection(id, out name);

            if (name.Equals("."))
                {
                return this;
                }
            if (name.Equals(".."))
                {
                return parent;
                }
            if (name.Equals("/"))
                {
                return getRootCollection();
                }

            ResourceCollection reserve;

            // A missing child gives null, and callers decide whether that is an error.
            if (!result.collections.TryGetValue(new Identifier(name), out reserve))
                {
                reserve = null;
                }

            return reserve;
            }

        /// <summary>
        /// Returns null when the final collection exists but has no resource of that name. A
        /// missing collection on the path still throws.
        /// </summary>
        private Resource getResource(string id, out ResourceCollection collection)
            {
            string resName;
            collection = getCollection(id, out resName);
            Resource result;

            if (!collection.resources.TryGetValue(new Identifier(resName), out result))
                {
                result = null;
                }

            return result;
            }

        /// <summary>
        /// Creates an empty child named id under this collection without read-only checks or adding
        /// events.
        /// </summary>
        private ResourceCollection addCollection(string id)
            {
            ResourceCollection result = null;
            ResourceCollection reserve = null;

            try
                {
                // The constructor with a parent sets Parent, so the new collection already points
                // here before it is stored.
                reserve = new ResourceCollection(id, this);
                collections.Add(new Identifier(id), reserve);
                result = reserve;
                reserve = null;
                }
            catch (IdentifierException e)
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidPath,
                    "Путь к ресурсу или коллекции ресурсов указан неверно",
                    e);
                }
            finally
                {
                // reserve is still set only when Add or the constructor threw, so a half-made
                // collection is disposed instead of left pointing at this parent.
                if (reserve != null)
                    {
                    reserve.Dispose();
                    }
                }

            return result;
            }

        /// <summary>
        /// Like getCollection, but segments that do not exist are created as empty collections.
        /// lastName is left for the caller to create as a resource or a collection.
        /// </summary>
        private ResourceCollection getCollectionExtend(string id, out string lastName)
            {
            ResourceTools.ValidateIdentifierPath(id);
            ResourceCollection current = this;
            SplitIdPathResult path = getSplitPath(id);
            bool created = false;

            while (!path.FirstDir.Equals(""))
                {
                List<ResourceCollection> collections = current.getCollections(path, false);

                // After one segment had to be created, every later segment is created without a
                // lookup, since a new collection has no children yet.
                if (!created)
                    {
                    if (collections.Count == 0)
                        {
                        created = true;
                        current = current.addCollection(path.FirstDir);
                        }
                    else
                        {
                        current = collections[0];
                        }
                    }
                else
                    {
                    // Every segment after the first missing one is new, so it is added without
                    // searching.
                    current = current.addCollection(path.FirstDir);
                    }

                path = getSplitPath(path.SplittedPath);
                }

            lastName = path.SplittedPath;
            return current;
            }

        private Resource getResourceExtend(string id, out ResourceCollection collection, out string resName)
            {
            collection = getCollectionExtend(id, out resName);
            Resource result;

            if (!collection.resources.TryGetValue(new Identifier(resName), out result))
                {
                result = null;
                }

            return result;
            }

        /// <summary>
        /// Turns a path that cannot be split into a ResourceCollectionException with InvalidPath,
        /// so callers deal with only one exception type.
        /// </summary>
        private SplitIdPathResult getSplitPath(string id)
            {
            SplitIdPathResult sresult = ResourceTools.SplitIdentifierPath(id);

            if (!sresult.Success)
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidPath,
                    "Идентификатор, путь или маска неправильно заданы при обращении к методам ResourceCollection");
                }

            return sresult;
            }

        /// <summary>
        /// Applies action to every resource that the id or mask selects, descending through the
        /// path one segment per call. ignoreHidden lets hidden resources match a mask. isPathMasked
        /// suppresses "collection not found" for path segments that are masks. isMasked marks the
        /// last segment as a mask. The result is true when at least one resource matched.
        /// </summary>
        private bool resourceDoSmth(string id, resourceCycle action, bool ignoreHidden, bool isPathMasked, bool isMasked)
            {
            SplitIdPathResult sresult = getSplitPath(id);

            // An empty FirstDir means the remaining text is the last segment, so this level does
            // the matching itself instead of descending.
            if (sresult.FirstDir.Length == 0)
                {
                ResourceTools.ValidateIdentifierMask(sresult.SplittedPath);
                bool result = false;
                bool cycle;

                do
                    {
                    cycle = false;

                    try
                        {
                        foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                            {
                            // Hidden resources are left out only when the last segment is a mask.
                            // An exact name still reaches a hidden resource, which is how
                            // "reachable only by direct address" is kept.
                            if (ignoreHidden || !isMasked || !kvp.Value.HiddenFlag)
                                {
                                if (ResourceTools.IdentifierIsCoincident(kvp.Key.Name, sresult.SplittedPath))
                                    {
                                    result = true;
                                    action(kvp.Value, this, kvp.Key);
                                    }
                                }
                            }
                        }
                    catch (ObjectDisposedException)
                        {
                        throw;
                        }
                    catch (InvalidOperationException)
                        {
                        // The action may remove entries from resources, and the dictionary
                        // enumerator then throws InvalidOperationException on the next step. The
                        // pass restarts from the first entry. A removed key no longer matches, but
                        // an action can run again for entries it already handled. The same restart
                        // happens for any other InvalidOperationException raised inside the loop
                        // body.
                        cycle = true;
                        }
                    }
                while (cycle);

                return result;
                }

            bool reserve = false;

            // With a masked path segment a missing collection yields an empty list instead of an
            // exception. Every matched collection is visited even after one of them reported a
            // hit.
            foreach (ResourceCollection collection in getCollections(sresult, !isPathMasked))
                {
                bool reserve2 = collection.resourceDoSmth(sresult.SplittedPath, action, ignoreHidden, isPathMasked, isMasked);
                // Same as an OR of the two results. The recursive call above has already run, so
                // it is never short-circuited.
                reserve = reserve ? true : reserve2;
                }

            return reserve;
            }

        /// <summary>
        /// isPathMasked looks only at the path part before the last segment, and isMasked looks at
        /// the whole id. The hidden override is the shadow copy that useIgnoreHidden took at the
        /// start of the public call.
        /// </summary>
        private bool resourceDoSmth(string id, resourceCycle action)
            {
            return resourceDoSmth(id, action,
                shadowIgnoreInnerHiddenCommandFlag,
                !ResourceTools.IdentifierPathIsValid(ResourceTools.GetIdentifierPathBeginning(id)),
                !ResourceTools.IdentifierPathIsValid(id));
            }

        /// <summary>
        /// Counterpart of resourceDoSmth for child collections. The last segment is matched against
        /// the children of the collection the path leads to, and action receives the child and its
        /// key.
        /// </summary>
        private bool collectionDoSmth(string id, resourceCollectionCycle action, bool ignoreHidden, bool isPathMasked, bool isMasked)
            {
            SplitIdPathResult sresult = getSplitPath(id);

            if (sresult.FirstDir.Length == 0)
                {
                ResourceTools.ValidateIdentifierMask(sresult.SplittedPath);
                bool result = false;
                bool cycle;

                do
                    {
                    cycle = false;

                    try
                        {
                        foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                            {
                            if (ignoreHidden || !isMasked || !kvp.Value.hiddenFlag)
                                {
                                if (ResourceTools.IdentifierIsCoincident(kvp.Key.Name, sresult.SplittedPath))
                                    {
                                    result = true;
                                    action(kvp.Value, kvp.Key);
                                    }
                                }
                            }
                        }
                    catch (ObjectDisposedException)
                        {
                        // Must stay before the InvalidOperationException catch for the same reason
                        // as in resourceDoSmth.
                        throw;
                        }
                    catch (InvalidOperationException)
                        {
                        // An action that removes or replaces a child changes collections during
                        // enumeration. The pass then restarts from the first entry, and earlier
                        // matches may be visited again.
                        cycle = true;
                        }
                    }
                while (cycle);

                return result;
                }

            bool reserve = false;

            foreach (ResourceCollection collection in getCollections(sresult, !isPathMasked))
                {
                bool reserv = collection.collectionDoSmth(sresult.SplittedPath, action, ignoreHidden, isPathMasked, isMasked);
                reserve = reserve ? true : reserv;
                }

            return reserve;
            }

        private bool collectionDoSmth(string id, resourceCollectionCycle action)
            {
            return collectionDoSmth(id, action,
                shadowIgnoreInnerHiddenCommandFlag,
                !ResourceTools.IdentifierPathIsValid(ResourceTools.GetIdentifierPathBeginning(id)),
                !ResourceTools.IdentifierPathIsValid(id));
            }

        /// <summary>
        /// Reads one block in the layout that save writes. The block holds the marker, two Int64
        /// checksum fields, a UInt32 CRC-region length, a UInt32 block length, the name, one flag
        /// byte, an Int32 resource count with the resources, then an Int32 collection count with
        /// the child blocks. Each resource and each child is stored as its string id, a UInt32 byte
        /// length, then its data. The reader's stream must allow seeking, because the checksum pass
        /// and skipped items move Position directly.
        /// </summary>
        private void load(BinaryReader reader)
            {
            // These fields report on the last load or save, so they are zeroed first; values from
            // an earlier block are not left behind.
            crc = 0;
            length = 0;
            crcLength = 0;
            loadingCollection = null;

            // ResetFlags raises change events for flags that were set before. The flags read from
            // the stream further down are assigned to the fields directly and raise no events.
            ResetFlags();
            ResetCommandFlags();

            // Existing resources and child collections are disposed before anything is read. A
            // load that throws part way therefore leaves this collection holding only the items
            // read before the failure.
            try
                {
                // уничтожаем элементы, т.к. будем загружать
                foreach (Resource r in resources.Values)
                    {
                    r.Dispose();
                    }

                resources.Clear();

                // уничтожаем дочерние коллекции, будем загружать свежие
                foreach (ResourceCollection c in collections.Values)
                    {
                    c.Dispose();
                    }

                collections.Clear();

                // начало блока
                long startPos = reader.BaseStream.Position;
                // Exactly dirId.Length characters are read and compared with the marker; any other
                // content is rejected as a load error.
                string s = ResourceTools.ReadChars(reader, dirId.Length);

                if (!s.Equals(dirId))
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadError, "Ошибка идентификатора раздела при загрузке ресурсов (ResourceCollection)");
                    }

                long crcEx = reader.ReadInt64();  // считываем контрольную сумму CRC блока
                long crcC = reader.ReadInt64();   // считываем подсчитанную CRC блока (если используется)

                // начало CRC блока
                long crcPos = reader.BaseStream.Position;
                crcLength = reader.ReadUInt32();

                // Header consistency is checked before any data is read. The first field must
                // equal the stored checksum plus crcLength; for example a checksum of 5000 with
                // crcLength 60 must be stored as 5060. A stored checksum of 0 means the block was
                // saved without one, and then neither check applies.
                if ((crcEx != crcC + crcLength) && (crcC != 0))
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadCrcError, "Ошибка в контрольной сумме CRC-блока при загрузке объекта ResourceCollection");
                    }

                // проверка CRC блока
                if (crcC != 0)
                    {
                    // Handlers may cancel verification. The block is then read without it and the
                    // CRC field stays 0.
                    CancelEventArgs e = new CancelEventArgs();
                    OnCrcLoadChecking(e);

                    if (!e.Cancel)
                        {
                        long pos = reader.BaseStream.Position;

                        // crcLength has already been read, so the position is moved back to its
                        // start. The checksum covers the bytes from the crcLength field to the end
                        // of the block.
                        reader.BaseStream.Position = crcPos;
                        crc = ResourceTools.GetCheckSum(reader.BaseStream, crcLength);

                        if (crcC != crc)
                            {
                            throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadCrcError, "Несовпадение подсчитанной и декларированной контрольных сумм при загрузке объекта ResourceCollection");
                            }

                        // The checksum pass moved the stream, so the position is restored to just
                        // after crcLength, where the block length follows.
                        reader.BaseStream.Position = pos;
                        OnCrcLoadChecked(new EventArgs());
                        }
                    }

                // данные о блоке
                length = reader.ReadUInt32();

                // считываем имя
                string reserve = reader.ReadString();

                // An empty string is how save stores a null name.
                if (reserve.Length == 0)
                    {
                    name = null;
                    }
                else
                    {
                    name = new Identifier(reserve);
                    }

                // считываем флаги
                byte value = reader.ReadByte();
                // Four flags are unpacked from one byte, in the same order save passes them to
                // PackFlags. Reordering either side breaks files written by the other.
                bool[] flags = ResourceTools.UnpackFlags(value, 4);
                hiddenFlag = flags[0];
                readOnlyFlag = flags[1];
                dontSaveDefaultValueFlag = flags[2];
                parentDontSaveDefaultValueFlag = flags[3];

                // загружаем элементы
                int cou = reader.ReadInt32();

                for (int j = 0; j < cou; j++)
                    {
                    // загружаем идентификатор
                    string id = reader.ReadString();
                    Identifier Id = new Identifier(id);
                    // A duplicate id in the stream throws InvalidResourceId, which the catch below
                    // turns into LoadError.
                    checkResourceExist(Id);
                    // This local shadows the length field. It counts only the bytes after this
                    // field and is used only to jump over an item whose loading was cancelled.
                    uint length = reader.ReadUInt32();

                    LoadObjectCancelEventArgs e = new LoadObjectCancelEventArgs(id, true, reader);
                    // Handlers here and in every ancestor may cancel this item. Ancestors see the
                    // id prefixed with the collection names on the way up.
                    OnResourceLoading(e);   // пред-загрузочное событие

                    if (!e.Cancel)
                        {
                        // The resource reads its own data from the current position and receives
                        // this collection's effective providers.
                        Resource resource = new Resource(reader, CustomProvider, BehaviourProvider);
                        resources.Add(Id, resource);
                        OnResourceLoaded(new LoadResourceEventArgs(id, resource, reader));
                        }
                    else
                        {
                        // пропускаем
                        reader.BaseStream.Position += length;
                        }
                    }

                // ---------------- Дочерние коллекции -------------------------

                int ccou = reader.ReadInt32();

                for (int j = 0; j < ccou; j++)
                    {
                    // загружаем идентификатор
                    string id = reader.ReadString();
                    // A child's load events bubble up here while the child is not yet in
                    // collections. getParentCollectionPath therefore takes the child's name from
                    // this field instead of searching the dictionary.
                    loadingCollection = id;
                    Identifier Id = new Identifier(id);
                    // A duplicate child name throws InvalidCollectionId, which the catch below
                    // turns into LoadError.
                    checkCollectionExist(Id);
                    uint length = reader.ReadUInt32();

                    LoadObjectCancelEventArgs e = new LoadObjectCancelEventArgs(id, false, reader);
                    OnResourceCollectionLoading(e);     // пред-загрузочное событие

                    if (!e.Cancel)
                        {
                        // The constructor sets parent before reading, so the child's per-item
                        // events already reach this collection and its ancestors while the child
                        // loads.
                        ResourceCollection Collection = new ResourceCollection(reader, this);
                        collections.Add(Id, Collection);
                        OnResourceCollectionLoaded(new LoadCollectionEventArgs(id, Collection, reader));
                        // Cleared once the child is in collections, so later events find its name
                        // through GetCollectionName.
                        loadingCollection = null;
                        }
                    else
                        {
                        loadingCollection = null;
                        // пропускаем
                        reader.BaseStream.Position += length;
                        }
                    }

                // проверка правильности чтения
                long endPos = reader.BaseStream.Position;

                // Example: a block read from position 100 to 180, whose CRC region started at 120,
                // gives len 80 and crcLen 60. Both must equal the stored length and crcLength.
                uint len = (uint)(endPos - startPos);
                uint crcLen = (uint)(endPos - crcPos);

                // A wrong per-item length makes a skipped item land at the wrong place, and that
                // shows up here as a size mismatch even when no read failed.
                if ((len != this.length) || (crcLen != crcLength))
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadCrcError, "Несовпадение подсчитанных и декларированных размеров при загрузке объекта ResourceCollection");
                    }
                }
            catch (IOException e)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadError,
                    "Ошибка ввода/вывода при загрузке ресурсов",
                    e);
                }
            catch (ResourceCollectionException e)
                {
                // Name errors from duplicate or invalid ids become LoadError. Every other
                // collection error, including LoadCrcError, is rethrown unchanged.
                switch (e.ExceptionType)
                    {
                    case ResourceCollectionExceptionType.InvalidResourceId:
                        {
                        throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadError, "Ошибка задания имени при загрузке ресурсов", e);
                        }
                    case ResourceCollectionExceptionType.InvalidCollectionId:
                        {
                        throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadError, "Ошибка задания имени коллекции при загрузке ресурсов", e);
                        }
                    default:
                        {
                        throw;
                        }
                    }
                }
            catch (ResourceException e)
                {
                // Only a resource LoadError is wrapped; other resource errors propagate as they
                // are.
                switch (e.ExceptionType)
                    {
                    case ResourceExceptionType.LoadError:
                        {
                        throw new ResourceCollectionException(this, ResourceCollectionExceptionType.LoadError, "Ошибка при загрузке ресурсов", e);
                        }
                    default:
                        {
                        throw;
                        }
                    }
                }
            }

        /// <summary>
        /// Writes one block in the layout load expects. Count and length fields are written as
        /// placeholders first and patched once the data behind them is known. Because of this the
        /// writer's stream must allow both reading Position and setting it. When checksums are on,
        /// it must also allow reading back what was just written.
        /// </summary>
        private void save(BinaryWriter writer)
            {
            crc = 0;
            length = 0;
            crcLength = 0;

            try
                {
                // The inherited "don't save default values" setting is resolved once and applied
                // to every resource of this block.
                bool DefFlag = getDontSaveDefaultValueFlag();

                // начало ресурсов
                long startPos = writer.BaseStream.Position;

                // сохраняем описатель блока
                ResourceTools.WriteChars(writer, dirId);

                // CRC блока
                long crcPos = writer.BaseStream.Position;
                long crcReserve = 0;
                // The header fields are written as zeros and stay zero when checksums are off or
                // cancelled. Load reads a stored checksum of 0 as "no checksum".
                writer.Write(crcReserve);       // пока резервируем место
                writer.Write(crc);              // пока пишем контрольную сумму 00

                // расчёт CRC блока
                long crcPos2 = writer.BaseStream.Position;
                // Placeholders for crcLength and length, patched after the body is written. The
                // CRC region starts at this field.
                writer.Write(crcLength);        // резервируем место под длину CRC-блока
                writer.Write(length);           // резервируем место под длину блока

                // имя
                if (name == null)
                    {
                    writer.Write("");
                    }
                else
                    {
                    writer.Write(name.Name);
                    }

                // записываем флаги
                byte[] mem = ResourceTools.PackFlags(new bool[] { hiddenFlag, readOnlyFlag, dontSaveDefaultValueFlag, parentDontSaveDefaultValueFlag });
                writer.Write(mem[0]);

                // сохранение элементов
                long resourceCountPosition = writer.BaseStream.Position;
                // The count is written as the full dictionary size and patched below if handlers
                // cancel some items.
                writer.Write(resources.Count); // резервируем место под кол-во сохраняемых элементов
                int savedResourceCount = 0;

                foreach (var kvp in resources)
                    {
                    string id = kvp.Key.Name;
                    Resource resource = kvp.Value;
                    SaveResourceCancelEventArgs e = new SaveResourceCancelEventArgs(id, resource, writer);
                    // A cancelled resource is not written at all. Ancestors receive this event too
                    // and can also cancel it.
                    OnResourceSaving(e);

                    if (!e.Cancel)
                        {
                        savedResourceCount++;
                        writer.Write(id);   // записали идентификатор
                        long pos1 = writer.BaseStream.Position;
                        uint lenres = 0;
                        // The item length excludes the id and this field itself. This matches
                        // load, which reads the length first and then skips exactly that many
                        // bytes.
                        writer.Write(lenres);   // резервируем место под длину блока ресурса
                        long pos2 = writer.BaseStream.Position;
                        resource.Save(writer, DefFlag); // сохраняем сам элемент

                        long pos3 = writer.BaseStream.Position;
                        // Example: data written from position 140 to 172 stores 32 here.
                        lenres = (uint)(pos3 - pos2);
                        writer.BaseStream.Position = pos1;  // пишем длину, задом-на-перёд
                        writer.Write(lenres);
                        writer.BaseStream.Position = pos3;
                        OnResourceSaved(new SaveResourceEventArgs(id, resource, writer));
                        }
                    }

                // Load reads exactly as many entries as the count says. When some were cancelled,
                // the count must match what was actually written.
                if (savedResourceCount != resources.Count)
                    {
                    long pos = writer.BaseStream.Position;

                    writer.BaseStream.Position = resourceCountPosition;
                    writer.Write(savedResourceCount);
                    writer.BaseStream.Position = pos;
                    }

                // сохранение дочерних ресурсов
                long collectionCountPosition = writer.BaseStream.Position;
                writer.Write(collections.Count);    // резервируем место под кол-во дочерних коллекций
                int savedCollectionCount = 0;

                foreach (var kvp in collections)
                    {
                    string id = kvp.Key.Name;
                    ResourceCollection collection = kvp.Value;
                    SaveCollectionCancelEventArgs e = new SaveCollectionCancelEventArgs(id, collection, writer);
                    OnResourceCollectionSaving(e);

                    if (!e.Cancel)
                        {
                        savedCollectionCount++;
                        writer.Write(id);   // записали идентификатор
                        long pos1 = writer.BaseStream.Position;
                        uint lencoll = 0;
                        writer.Write(lencoll);   // резервируем место под длину блока ресурса

                        long pos2 = writer.BaseStream.Position;
                        // The child writes a complete block with its own header. Its header is
                        // final before this block's checksum is computed over it.
                        collection.Save(writer);    // сохранение дочерней коллекции

                        long pos3 = writer.BaseStream.Position;
                        lencoll = (uint)(pos3 - pos2);
                        writer.BaseStream.Position = pos1;
                        writer.Write(lencoll);
                        writer.BaseStream.Position = pos3;
                        OnResourceCollectionSaved(new SaveCollectionEventArgs(id, collection, writer));
                        }
                    }

                if (savedCollectionCount != collections.Count)
                    {
                    long pos = writer.BaseStream.Position;

                    writer.BaseStream.Position = collectionCountPosition;
                    writer.Write(savedCollectionCount);
                    writer.BaseStream.Position = pos;
                    }

                // окончание блока ресурсов
                long endPos = writer.BaseStream.Position;

                // расчитываем CRC
                length = (uint)(endPos - startPos);
                // Example: a block from position 100 to 180 with the CRC region starting at 120
                // gives length 80 and crcLength 60.
                crcLength = (uint)(endPos - crcPos2);
                // The lengths are patched before the checksum is computed, because the checksum
                // covers these two fields.
                writer.BaseStream.Position = crcPos2;
                writer.Write(crcLength);        // резервируем место под длину CRC-блока
                writer.Write(length);           // резервируем место под длину блока

                writer.BaseStream.Position = endPos;

                // Only this collection's own flag is read. Each child decides from its own flag
                // when it saves its block.
                if (!useCrcSaveCheckingFlag)
                    {
                    return;
                    }

                CancelEventArgs ce = new CancelEventArgs();
                OnCrcSaveChecking(ce);

                if (ce.Cancel)
                    {
                    return;
                    }

                // The checksum reads crcLength bytes starting at the crcLength field, the same
                // range load verifies.
                writer.BaseStream.Position = crcPos2;
                crc = ResourceTools.GetCheckSum(writer.BaseStream, crcLength);
                writer.BaseStream.Position = crcPos;
                // The first header field is the checksum plus crcLength; for example 5000 and 60
                // give 5060. Load checks this pair before verifying the data.
                crcReserve = crc + crcLength;
                writer.Write(crcReserve);
                writer.Write(crc);              // пишем контрольную сумму или 00
                // The position is returned to the end of the block so that the caller, or a parent
                // block, continues writing after it.
                writer.BaseStream.Position = endPos;
                OnCrcSaveChecked(new EventArgs());
                }
            catch (IOException e)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.SaveError, "Ошибка при сохранении ресурсов", e);
                }
            catch (ResourceException e)
                {
                switch (e.ExceptionType)
                    {
                    case ResourceExceptionType.SaveError:
                        {
                        // Only a resource SaveError is wrapped; other resource errors propagate
                        // unchanged.
                        throw new ResourceCollectionException(this, ResourceCollectionExceptionType.SaveError, "Ошибка при сохранении ресурсов", e);
                        }
                    default:
                        {
                        throw;
                        }
                    }
                }
            }

        /// <summary>
        /// Pushes this collection's effective providers into every resource, then recurses into the
        /// children. Each child raises its own Updating event, so cancelling in a child skips only
        /// that subtree.
        /// </summary>
        private void update(bool updateProviders, bool updateBehaviours)
            {
            CheckDisposed();
            successFlag = false;
            CancelEventArgs e = new CancelEventArgs();
            OnResourcesUpdating(e);

            if (e.Cancel)
                {
                return;
                }

            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (updateProviders)
                    {
                    kvp.Value.CustomProvider = CustomProvider;
                    }

                if (updateBehaviours)
                    {
                    kvp.Value.BehaviourProvider = BehaviourProvider;
                    }
                }

            foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                {
                kvp.Value.update(updateProviders, updateBehaviours);
                }

            successFlag = true;
            OnResourcesUpdated(new EventArgs());
            }

        /// <summary>
        /// Tries itemName as it is, then format with firstNum, firstNum + 1 and so on. Example with
        /// "{0} {1}" and 2: when "Item" and "Item 2" are taken the result is "Item 3".
        /// </summary>
        private string getUniqueName<TValue>(string itemName,
            int firstNum,
            string format,
            IDictionary<Identifier, TValue> dictionary)
            {
            string result = itemName;
            uint number = (uint)firstNum;

            while (dictionary.ContainsKey(new Identifier(result)))
                {
                result = string.Format(format, itemName, number);
                number++;
                }

            return result;
            }

        /// <summary>
        /// A plain identifier is looked up in this collection. For a path, the collection that
        /// holds the last segment is used. A collection missing on the path gives null, which
        /// callers read as "the name is free".
        /// </summary>
        private ResourceCollection getCollectionForUnique(string id)
            {
            ResourceCollection collection;

            if (!ResourceTools.IdentifierIsValid(id))
                {
                string name;

                try
                    {
                    collection = getCollection(id, out name);
                    }
                catch (ResourceCollectionException e)
                    {
                    switch (e.ExceptionType)
                        {
                        // A missing collection means no name can clash there, so this is not an
                        // error.
                        case ResourceCollectionExceptionType.InvalidCollectionId:
                            {
                            return null;
                            }

                        default:
                            {
                            throw;
                            }
                        }
                    }
                }
            else
                {
                collection = this;
                }

            return collection;
            }

        /// <summary>
        /// Prefixes id with this collection's key in the parent. While the parent is loading this
        /// collection the key is not in its dictionary yet, so the name being loaded is used
        /// instead. Otherwise the key is found by searching the parent's dictionary for this
        /// instance.
        /// </summary>
        private string getParentCollectionPath(string id)
            {
            if (parent.loadingCollection != null)
                {
                return parent.loadingCollection + "/" + id;
                }
            else
                {
                return parent.GetCollectionName(this) + "/" + id;
                }
            }

        /// <summary>
        /// Builds the copy passed one level up. It keeps the Cancel value and the reader when there
        /// is one.
        /// </summary>
        private LoadObjectCancelEventArgs getParentEventArgs(LoadObjectCancelEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Reader != null)
                {
                return new LoadObjectCancelEventArgs(name, e.IsResource, e.Reader, e.Cancel);
                }

            return new LoadObjectCancelEventArgs(name, e.IsResource, e.Cancel);
            }

        private LoadResourceEventArgs getParentEventArgs(LoadResourceEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Reader != null)
                {
                return new LoadResourceEventArgs(name, e.Resource, e.Reader);
                }

            return new LoadResourceEventArgs(name, e.Resource);
            }

        private LoadCollectionEventArgs getParentEventArgs(LoadCollectionEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Reader != null)
                {
                return new LoadCollectionEventArgs(name, e.Collection, e.Reader);
                }

            return new LoadCollectionEventArgs(name, e.Collection);
            }

        private SaveResourceCancelEventArgs getParentEventArgs(SaveResourceCancelEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Writer != null)
                {
                return new SaveResourceCancelEventArgs(name, e.Resource, e.Writer, e.Cancel);
                }

            return new SaveResourceCancelEventArgs(name, e.Resource, e.Cancel);
            }

        private SaveCollectionCancelEventArgs getParentEventArgs(SaveCollectionCancelEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Writer != null)
                {
                return new SaveCollectionCancelEventArgs(name, e.Collection, e.Writer, e.Cancel);
                }

            return new SaveCollectionCancelEventArgs(name, e.Collection, e.Cancel);
            }

        private SaveResourceEventArgs getParentEventArgs(SaveResourceEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Writer != null)
                {
                return new SaveResourceEventArgs(name, e.Resource, e.Writer);
                }

            return new SaveResourceEventArgs(name, e.Resource);
            }

        private SaveCollectionEventArgs getParentEventArgs(SaveCollectionEventArgs e)
            {
            string name = getParentCollectionPath(e.Id);

            if (e.Writer != null)
                {
                return new SaveCollectionEventArgs(name, e.Collection, e.Writer);
                }

            return new SaveCollectionEventArgs(name, e.Collection);
            }

        #endregion
        #region events

        private void OnNameChanged(EventArgs e)
            {
            if (nameChanged != null)
                {
                nameChanged(this, e);
                }
            }

        private void OnParentChanged(EventArgs e)
            {
            if (parentChanged != null)
                {
                parentChanged(this, e);
                }
            }

        private void OnHiddenFlagChanged(EventArgs e)
            {
            if (hiddenFlagChanged != null)
                {
                hiddenFlagChanged(this, e);
                }
            }

        private void OnReadOnlyFlagChanged(EventArgs e)
            {
            if (readOnlyFlagChanged != null)
                {
                readOnlyFlagChanged(this, e);
                }
            }

        private void OnDontSaveDefaultValueFlagChanged(EventArgs e)
            {
            if (dontSaveDefaultValueFlagChanged != null)
                {
                dontSaveDefaultValueFlagChanged(this, e);
                }
            }

        private void OnParentDontSaveDefaultValueFlagChanged(EventArgs e)
            {
            if (parentDontSaveDefaultValueFlagChanged != null)
                {
                parentDontSaveDefaultValueFlagChanged(this, e);
                }
            }

        private void OnCustomProviderChanging(CancelEventArgs e)
            {
            if (customProviderChanging != null)
                {
                customProviderChanging(this, e);
                }
            }

        private void OnCustomProviderChanged(EventArgs e)
            {
            if (customProviderChanged != null)
                {
                customProviderChanged(this, e);
                }
            }

        private void OnBehaviourProviderChanging(CancelEventArgs e)
            {
            if (behaviourProviderChanging != null)
                {
                behaviourProviderChanging(this, e);
                }
            }

        private void OnBehaviourProviderChanged(EventArgs e)
            {
            if (behaviourProviderChanged != null)
                {
                behaviourProviderChanged(this, e);
                }
            }

        private void OnResetting(CancelEventArgs e)
            {
            if (resetting != null)
                {
                resetting(this, e);
                }
            }

        private void OnResetted(EventArgs e)
            {
            if (resetted != null)
                {
                resetted(this, e);
                }
            }

        private void OnResettingCollections(CancelEventArgs e)
            {
            if (resettingCollections != null)
                {
                resettingCollections(this, e);
                }
            }

        private void OnResettedCollections(EventArgs e)
            {
            if (resettedCollections != null)
                {
                resettedCollections(this, e);
                }
            }

        private void OnClearing(CancelEventArgs e)
            {
            if (clearing != null)
                {
                clearing(this, e);
                }
            }

        private void OnCleared(EventArgs e)
            {
            if (cleared != null)
                {
                cleared(this, e);
                }
            }

        private void OnClearingCollections(CancelEventArgs e)
            {
            if (clearingCollections != null)
                {
                clearingCollections(this, e);
                }
            }

        private void OnClearedCollections(EventArgs e)
            {
            if (clearedCollections != null)
                {
                clearedCollections(this, e);
                }
            }

        private void OnResourceAdding(ResourceCancelEventArgs e)
            {
            if (resourceAdding != null)
                {
                resourceAdding(this, e);
                }
            }

        private void OnResourceAdded(ResourceEventArgs e)
            {
            if (resourceAdded != null)
                {
                resourceAdded(this, e);
                }
            }

        private void OnResourceRemoving(ResourceCancelEventArgs e)
            {
            if (resourceRemoving != null)
                {
                resourceRemoving(this, e);
                }
            }

        private void OnResourceRemoved(ResourceEventArgs e)
            {
            if (resourceRemoved != null)
                {
                resourceRemoved(this, e);
                }
            }

        private void OnResourceResetting(ResourceCancelEventArgs e)
            {
            if (resourceResetting != null)
                {
                resourceResetting(this, e);
                }
            }

        private void OnResourceResetted(ResourceEventArgs e)
            {
            if (resourceResetted != null)
                {
                resourceResetted(this, e);
                }
            }
        
        private void OnResourceChanging(ResourceCancelEventArgs e)
            {
            if (resourceChanging != null)
                {
                resourceChanging(this, e);
                }
            }

        private void OnResourceChanged(ResourceEventArgs e)
            {
            if (resourceChanged != null)
                {
                resourceChanged(this, e);
                }
            }

        private void OnResourceCollectionAdding(ResourceCollectionCancelEventArgs e)
            {
            if (resourceCollectionAdding != null)
                {
                resourceCollectionAdding(this, e);
                }
            }

        private void OnResourceCollectionAdded(ResourceCollectionEventArgs e)
            {
            if (resourceCollectionAdded != null)
                {
                resourceCollectionAdded(this, e);
                }
            }

        private void OnResourceCollectionRemoving(ResourceCollectionCancelEventArgs e)
            {
            if (resourceCollectionRemoving != null)
                {
                resourceCollectionRemoving(this, e);
                }
            }

        private void OnResourceCollectionRemoved(ResourceCollectionEventArgs e)
            {
            if (resourceCollectionRemoved != null)
                {
                resourceCollectionRemoved(this, e);
                }
            }

        private void OnResourceCollectionResetting(ResourceCollectionCancelEventArgs e)
            {
            if (resourceCollectionResetting != null)
                {
                resourceCollectionResetting(this, e);
                }
            }

        private void OnResourceCollectionResetted(ResourceCollectionEventArgs e)
            {
            if (resourceCollectionResetted != null)
                {
                resourceCollectionResetted(this, e);
                }
            }

        private void OnResourceCollectionChanging(ResourceCollectionCancelEventArgs e)
            {
            if (resourceCollectionChanging != null)
                {
                resourceCollectionChanging(this, e);
                }
            }

        private void OnResourceCollectionChanged(ResourceCollectionEventArgs e)
            {
            if (resourceCollectionChanged != null)
                {
                resourceCollectionChanged(this, e);
                }
            }

        private void OnLoading(LoadCancelEventArgs e)
            {
            if (loading != null)
                {
                loading(this, e);
                }
            }

        private void OnLoaded(LoadEventArgs e)
            {
            if (loaded != null)
                {
                loaded(this, e);
                }
            }

        private void OnSaving(SaveCancelEventArgs e)
            {
            if (saving != null)
                {
                saving(this, e);
                }
            }

        private void OnSaved(SaveEventArgs e)
            {
            if (saved != null)
                {
                saved(this, e);
                }
            }

        private void OnDisposing(EventArgs e)
            {
            if (disposing != null)
                {
                disposing(this, e);
                }
            }

        private void OnDisposed(EventArgs e)
            {
            if (disposed != null)
                {
                disposed(this, e);
                }
            }

        private void OnResourcesUpdating(CancelEventArgs e)
            {
            if (resourcesUpdating != null)
                {
                resourcesUpdating(this, e);
                }
            }

        private void OnResourcesUpdated(EventArgs e)
            {
            if (resourcesUpdated != null)
                {
                resourcesUpdated(this, e);
                }
            }

        private void OnCrcLoadChecking(CancelEventArgs e)
            {
            if (crcLoadChecking != null)
                {
                crcLoadChecking(this, e);
                }
            }

        private void OnCrcLoadChecked(EventArgs e)
            {
            if (crcLoadChecked != null)
                {
                crcLoadChecked(this, e);
                }
            }

        private void OnCrcSaveChecking(CancelEventArgs e)
            {
            if (crcSaveChecking != null)
                {
                crcSaveChecking(this, e);
                }
            }

        private void OnCrcSaveChecked(EventArgs e)
            {
            if (crcSaveChecked != null)
                {
                crcSaveChecked(this, e);
                }
            }

        private void OnUseCrcSaveCheckingFlagChanged(EventArgs e)
            {
            if (useCrcSaveCheckingFlagChanged != null)
                {
                useCrcSaveCheckingFlagChanged(this, e);
                }
            }

        #endregion
        #region checkDisposed

        private void CheckDisposed()
            {
            if (isDisposed)
                throw new ObjectDisposedException("ResourceCollection");
            }
        #endregion

        #region comparing

        /// <summary>
        /// Compares this collection with obj. With valueOnly, differences in name, root status and
        /// hidden or read-only flags are ignored. Resource and child counts, keys and contents are
        /// always compared, recursively.
        /// </summary>
        internal bool GetEquals(object obj, bool valueOnly)
            {
            CheckDisposed();

            if (object.ReferenceEquals(obj, null))
                {
                return false;
                }

            ResourceCollection rc = obj as ResourceCollection;

            // Any other type falls back to the base comparison.
            if (rc == null)
                {
                return base.Equals(obj);
                }

            rc.CheckDisposed();

            // сравниваем флаги
            if (!name.Equals(rc.name) ||
                ((parent == null) && (rc.parent != null)) ||
                ((parent != null) && (rc.parent == null)) ||
                (hiddenFlag != rc.hiddenFlag) ||
                (readOnlyFlag != rc.readOnlyFlag)
                )
                {
                // With valueOnly the header differences above do not decide the result; the
                // comparison goes on to the contents.
                if (!valueOnly)
                    {
                    return false;
                    }
                }

            // сравниваем количество элементов и дочерних коллекций
            if ((resources.Count != rc.resources.Count) || (collections.Count != rc.collections.Count))
                {
                return false;
                }

            // сравниваем элементы
            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (!rc.resources.ContainsKey(kvp.Key))
                    {
                    return false;
                    }

                // Resources are matched by key, and each pair is compared by Resource.GetEquals
                // with the same valueOnly setting.
                if (!(kvp.Value.GetEquals(rc.resources[kvp.Key], valueOnly)))
                    {
                    return false;
                    }
                }

            // раскручиваем сравнение
            foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                {
                if (!rc.collections.ContainsKey(kvp.Key))
                    {
                    return false;
                    }

                // Children are matched by key and compared recursively in the same way.
                if (!(kvp.Value.GetEquals(rc.collections[kvp.Key], valueOnly)))
                    {
                    return false;
                    }
                }

            return true;
            }

        #endregion

        #endregion
        #endregion

        #region public

        #region members

        #region const

        /// <summary>
        /// Формат нового имени уникального идентификатора при поиске свободного по умолчанию.
        /// </summary>
        /// <remarks>
        /// По умолчанию задан формат <c>&quot;{0} {1}&quot;</c>, где <c>&quot;{0}&quot;</c> - идентификатор,
        /// для которого проверяется уникальность; <c>&quot;{1}&quot;</c> - первый числовой индекс, с которого
        /// начинается поиск свободного идентификатора в случае совпадения (по умолчанию, равен&quot; 2&quot;).
        /// </remarks>
        public static string UniqueNamesFormat = "{0} {1}";

        /// <summary>
        /// Первый числовой индекс поиска незанятых идентификаторов по умолчанию.
        /// </summary>
        public static int UniqueNamesFirstNumber = 2;

        #endregion

        #region propertyes

        /// <summary>
        /// Возвращает <c>true</c> если был вызван метод <c>IDisposable.Dispose</c>. Любые методы класса,
        /// его родителей и детей для объекта в данном состоянии ведут себя непредсказуемо.
        /// </summary>
        public bool IsDisposed
            {
            get
                {
                return isDisposed;
                }
            }

        /// <summary>
        /// Идентификатор текущей коллекции. Имеет значение <c>Null</c> для корневой коллекции.
        /// </summary>
        /// <remarks>Изменение имени коллекции не влечёт изменения имени коллекции (её ключа),
        /// под которой она записана в родительской. Имена с маской недопустимы.</remarks>
        public string Name
            {
            get
                {
                CheckDisposed();
                return name.Name;
                }

            // Renaming does not change the key this collection is stored under in its parent.
            // Lookups by path keep using the old key, while getFullPath uses the new Name.
            set
                {
                CheckDisposed();
                checkCollectionReadOnly();

                if (value == null)
                    {
                    throw new
                        ArgumentNullException("ResourceCollection.Name");
                    }

                if (name != null && name.Name.Equals(value))
                    {
                    return;
                    }

                // Identifier may reject the new name by throwing, and in that case the name stays
                // as it was.
                name = new Identifier(value);
                OnNameChanged(new EventArgs());
                }
            }

        /// <summary>
        /// Идентификатор текущей коллекции. Имеет значение <c>Null</c> для корневой коллекции.
        /// </summary>
        public Identifier Id
            {
            get
                {
                CheckDisposed();
                return name;
                }
            }

        /// <summary>
        /// Родительская коллекция. Значение <c>null</c> для корневой коллекции, которая не имеет родителя.
        /// </summary>
        public ResourceCollection Parent
            {
            get
                {
                CheckDisposed();
                return parent;
                }

            // Changes only the reference to the parent. Callers that need this collection in the
            // parent's dictionary add it there themselves.
            set
                {
                CheckDisposed();

                if (value == null)
                    {
                    throw new ArgumentNullException("ResourceCollection.Parent");
                    }

                // Catches making a direct child of this collection its parent.
                if (value.parent == this)
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidAssignment,
                        "Попытка циклического присваивания родителя для объекта ResourceCollection");
                    }

                // Catches value being this collection or any collection below it, which would turn
                // the tree into a cycle.
                if (!isUniqueCollection(value))
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidAssignment,
                        "Попытка нарушения целостности дерева коллекций ресурсов путем некорректного присваивания родителя для объекта ResourceCollection");
                    }

                if (parent != value)
                    {
                    parent = value;
                    OnParentChanged(new EventArgs());
                    }
                }
            }

        /// <summary>
        /// Имя родительской коллекции.
        /// </summary>
        /// <remarks>Имя текущей коллекции указано в Name.</remarks>
        public string ParentName
            {
            get
                {
                CheckDisposed();

                if (parent != null)
                    {
                    return parent.Name;
                    }

                return "";
                }
            }

        /// <summary>
        /// Флаг, при установке которого коллекция ресурсов доступна только как прямой адрес и не
        /// попадает в обзор при перечислениях.
        /// </summary>
        public bool HiddenFlag
            {
            get
                {
                CheckDisposed();
                return hiddenFlag;
                }
            set
                {
                CheckDisposed();
                checkCollectionReadOnly();

                if (hiddenFlag != value)
                    {
                    hiddenFlag = value;
                    OnHiddenFlagChanged(new EventArgs());
                    }
                }
            }
        
        /// <summary>
        /// Флаг, при установке которого коллекция ресурсов не может использоваться на запись с помощью
        /// команд чтения-записи. Такая коллекция будет использоваться только на чтение. Кроме того,
        /// при установке этого флага будут запрещены любые операции, направленные на работу
        /// с элементами и коллекциями данной <c>ResourceCollection</c> (<c>Set(ResourceCollection)</c>,
        /// <c>SetCollection(string, ResourceCollection)</c>, <c>Add(Resource)</c>, <c>Add(Resource, string)</c>,
        /// <c>AddCollection(ResourceCollection)</c>, <c>AddCollection(ResourceCollection, string)</c>,
        /// <c>AddCollection(string)</c>, <c>RemoveCollection(string)</c>, <c>TryRemoveCollection(string)</c>,
        /// <c>ResetCollection(string)</c>, <c>TryResetCollection(string)</c>).
        /// </summary>
        public bool ReadOnlyFlag
            {
            get
                {
                CheckDisposed();
                return readOnlyFlag;
                }

            // Setting the flag is always allowed. Clearing it passes through the gate and so needs
            // IgnoreReadOnlyCommandFlag to have been set.
            set
                {
                CheckDisposed();

                if (!value)
                    {
                    checkCollectionReadOnly();
                    }

                // A pending ignore flag is dropped in every case, so it cannot carry over to a
                // later operation.
                ignoreReadOnlyCommandFlag = false;

                if (readOnlyFlag != value)
                    {
                    readOnlyFlag = value;
                    OnReadOnlyFlagChanged(new EventArgs());
                    }
                }
            }

        /// <summary>
        /// Флаг игнорирования флага <c>HiddenFlag</c> при операциях шлуза.
        /// </summary>
        public bool IgnoreInnerHiddenCommandFlag
            {
            get
                {
                CheckDisposed();
                return ignoreInnerHiddenCommandFlag;
                }

            // Read only once, by useIgnoreHidden at the start of the next path operation, which
            // then clears it.
            set
                {
                CheckDisposed();
                ignoreInnerHiddenCommandFlag = value;
                }
            }

        /// <summary>
        /// Флаг игнорирования флага <c>ReadOnlyFlag</c> при операциях шлуза.
        /// </summary>
        public bool IgnoreReadOnlyCommandFlag
            {
            get
                {
                CheckDisposed();
                return ignoreReadOnlyCommandFlag;
                }

            // Opens the read-only gate for exactly one guarded operation; isCollectionReadOnly
            // clears it on the next check.
            set
                {
                CheckDisposed();
                ignoreReadOnlyCommandFlag = value;
                }
            }

        /// <summary>
        /// Флаг игнорирования флага <c>ReadOnlyFlag</c> при операциях шлуза объектов (<c>Resource</c>).
        /// </summary>
        public bool IgnoreInnerReadOnlyCommandFlag
            {
            get
                {
                CheckDisposed();
                return ignoreInnerReadOnlyCommandFlag;
                }

            // Public operations copy this flag and clear it at their start, so it applies to one
            // call only. While that call runs it lets read-only resources and child collections be
            // acted on.
            set
                {
                CheckDisposed();
                ignoreInnerReadOnlyCommandFlag = value;
                }
            }

        /// <summary>
        /// Флаг необходимости не сохранения дефолтного значения для элементов <c>Resource</c> текущей и
        /// всех дочерних коллекций <c>ResourceCollection</c>.
        /// </summary>
        public bool DontSaveDefaultValueFlag
            {
            get
                {
                CheckDisposed();
                return getDontSaveDefaultValueFlag();
                }

            set
                {
                CheckDisposed();
                checkCollectionReadOnly();
                // Detaching from the inherited value has to come first. The parent flag's setter
                // recomputes the stored value, and doing it afterwards would overwrite the value
                // assigned here.
                ParentDontSaveDefaultValueFlag = false;

                if (dontSaveDefaultValueFlag != value)
                    {
                    dontSaveDefaultValueFlag = value;
                    OnDontSaveDefaultValueFlagChanged(new EventArgs());
                    }
                }
            }

        /// <summary>
        /// Родительский вариант флага не сохранения дефолтных значений.
        /// </summary>
        public bool ParentDontSaveDefaultValueFlag
            {
            get
                {
                CheckDisposed();
                return parentDontSaveDefaultValueFlag;
                }

            set
                {
                CheckDisposed();
                checkCollectionReadOnly();

                if (parentDontSaveDefaultValueFlag != value)
                    {
                    parentDontSaveDefaultValueFlag = value;
                    // Switching to inherited stores the current inherited value. Switching back to
                    // individual keeps the stored value unchanged, so the collection continues
                    // with the value it last resolved.
                    dontSaveDefaultValueFlag = getDontSaveDefaultValueFlag();
                    OnParentDontSaveDefaultValueFlagChanged(new EventArgs());
                    }
                }
            }

        /// <summary>
        /// Для обозначения успешного завершения операции загрузки или сохранения.
        /// </summary>
        public bool SuccessFlag
            {
            // Public operations set this false at their start and true only at the end. A throw or
            // a cancelled event leaves it false.
            get
                {
                CheckDisposed();
                return successFlag;
                }
            }

        /// <summary>
        /// Количество элементов <c>Resource</c> текущей коллекции.
        /// </summary>
        public int ResourceCount
            {
            get
                {
                CheckDisposed();
                return resources.Count;
                }
            }

        /// <summary>
        /// Перечень именбованых элементов <c>Resource</c> текущей коллекции.
        /// </summary>
        public Dictionary<Identifier, Resource>.KeyCollection ResourceKeys
            {
            // A live view of the internal dictionary. Changing the collection while enumerating
            // this view makes the enumerator throw.
            get
                {
                CheckDisposed();
                return resources.Keys;
                }
            }

        /// <summary>
        /// Перечень именованых элементов <c>Resource</c> текущей коллекции.
        /// </summary>
        public Dictionary<Identifier, Resource>.ValueCollection Resources
            {
            get
                {
                CheckDisposed();
                return resources.Values;
                }
            }

        /// <summary>
        /// Количество дочерних коллекций <c>ResourceCollection</c> текущей коллекции.
        /// </summary>
        public int CollectionCount
            {
            get
                {
                CheckDisposed();
                return collections.Count;
                }
            }

        /// <summary>
        /// Перечень имён дочерних коллекций <c>ResourceCollecion</c> текущей коллекции.
        /// </summary>
        public Dictionary<Identifier, ResourceCollection>.KeyCollection CollectionKeys
            {
            get
                {
                CheckDisposed();
                return collections.Keys;
                }
            }

        /// <summary>
        /// Перечень дочерних коллекций <c>ResourceCollecion</c> текущей коллекции.
        /// </summary>
        public Dictionary<Identifier, ResourceCollection>.ValueCollection Collections
            {
            get
                {
                CheckDisposed();
                return collections.Values;
                }
            }

        /// <summary>
        /// Провайдер расширений элементов <c>Resource</c> текущей <c>ResourceCollection</c>.
        /// </summary>
        /// <remarks>
        /// Для операций присваивания лучше пользоваться присваиванием, так как клонируются
        /// события провайдера. Клонирование <c>.DeepClone()</c> события не клонирует.
        /// </remarks>
        public CustomResourceProvider CustomProvider
            {
            get
                {
                CheckDisposed();

                // Without its own provider, a child answers with its parent's effective provider
                // and stores nothing. Only a root creates and keeps a provider on first access.
                if (provider == null)
                    {
                    if (parent != null)
                        {
                        return parent.CustomProvider;
                        }

                    provider = new CustomResourceProvider();
                    return provider;
                    }

                return provider;
                }

            set
                {
                CheckDisposed();

                if (provider != value)
                    {
                    successFlag = false;
                    CancelEventArgs e = new CancelEventArgs();
                    OnCustomProviderChanging(e);

                    if (e.Cancel)
                        {
                        return;
                        }

                    // Null returns this collection to the parent's provider; for a root a new
                    // provider is created on the next read.
                    if (value == null)
                        {
                        provider = null;
                        }
                    else
                        {
                        // A clone of value is stored, not value itself.
                        provider = (CustomResourceProvider)value.Clone();
                        }

                    successFlag = true;
                    OnCustomProviderChanged(new EventArgs());
                    }
                else
                    {
                    successFlag = true;
                    }
                }
            }

        /// <summary>
        /// Провайдер поведения <c>ResourceBehaviour</c> текущих элементов <c>Resource</c>.
        /// </summary>
        public ResourceBehaviourProvider BehaviourProvider
            {
            get
                {
                CheckDisposed();

                if (behaviour == null)
                    {
                    if (parent != null)
                        {
                        return parent.BehaviourProvider;
                        }

                    behaviour = new ResourceBehaviourProvider();
                    return behaviour;
                    }

                return behaviour;
                }

            set
                {
                CheckDisposed();

                if (behaviour != value)
                    {
                    successFlag = false;
                    CancelEventArgs e = new CancelEventArgs();
                    OnBehaviourProviderChanging(e);

                    if (e.Cancel)
                        {
                        return;
                        }

                    // Unlike CustomProvider, the behaviour provider is stored as the same instance
                    // that was assigned.
                    behaviour = value;
                    successFlag = true;
                    OnBehaviourProviderChanged(new EventArgs());
                    }
                else
                    {
                    successFlag = true;
                    }
                }
            }

        /// <summary>
        /// Признак использования родительского провайдера расширений <c>CustomResourceProvider</c>.
        /// </summary>
        public bool IsUsingParentCustomProvider
            {
            get
                {
                CheckDisposed();
                return (provider == null) && (parent != null);
                }
            }

        /// <summary>
        /// Признак использования родительского провайдера поведения <c>ResourceBehaviourProvider</c>.
        /// </summary>
        public bool IsUsingParentBehaviourProvider
            {
            get
                {
                CheckDisposed();
                return (behaviour == null) && (parent != null);
                }
            }

        /// <summary>
        /// Признак пустоты коллекции (в ней нет элементов и дочерних коллекций).
        /// </summary>
        public bool IsEmpty
            {
            get
                {
                CheckDisposed();
                return (collections.Count == 0) && (resources.Count == 0);
                }
            }

        /// <summary>
        /// Флаг, показывающий факт использования CRC при сохранении блоков данных.
        /// </summary>
        public bool UseCrcSaveCheckingFlag
            {
            get
                {
                CheckDisposed();
                return useCrcSaveCheckingFlag;
                }

            set
                {
                CheckDisposed();

                if (useCrcSaveCheckingFlag != value)
                    {
                    useCrcSaveCheckingFlag = value;
                    OnUseCrcSaveCheckingFlagChanged(new EventArgs());
                    }
                }
            }

        /// <summary>
        /// Контрольная сумма блока данных, выполняющего сохранение/загрузку объекта.
        /// </summary>
        public long CRC
            {
            get
                {
                CheckDisposed();
                return crc;
                }
            }

        /// <summary>
        /// Размер поля данных блока данных, выполняющего сохранение/загрузку объекта.
        /// </summary>
        public uint Length
            {
            get
                {
                CheckDisposed();
                return length;
                }
            }

        /// <summary>
        /// Размер поля данных блока данных, но не включая поля <c>CRC</c> и <c>Length</c> структуры блока,
        /// выполняющего сохранения/загрузки объекта.
        /// </summary>
        public uint CrcLength
            {
            get
                {
                CheckDisposed();
                return crcLength;
                }
            }
        #endregion

        #region init
        /// <summary>
        /// Создаёт корневую коллекцию <c>ResourceCollection</c>. Для работы корневая коллекция использует
        /// свои провайдеры <c>CustomResourceRrovider</c> и <c>ResourceBehaviourRrovider</c>.
        /// </summary>
        public ResourceCollection(string id)
            {
            // A root collection needs a non-empty name. The parent flag for default values keeps
            // its initial true, so a root uses its own value.
            checkCollectionEmpty(id);

            name = new Identifier(id);

            resources = new Dictionary<Identifier, Resource>();
            collections = new Dictionary<Identifier, ResourceCollection>();
            }

        /// <summary>
        /// Создаёт подчинённую коллекцию <c>ResourceCollection</c>. По умолчанию используются провайдеры
        /// родительской коллекции.
        /// </summary>
        public ResourceCollection(string id, ResourceCollection parent)
            {
            checkCollectionEmpty(id);

            if (parent == null)
                {
                throw new ArgumentNullException("ResourceCollection.parent");
                }

            parent.CheckDisposed();

            name = new Identifier(id);

            resources = new Dictionary<Identifier, Resource>();
            collections = new Dictionary<Identifier, ResourceCollection>();
            // Assigned through the property, so the cycle and uniqueness checks run and
            // ParentChanged is raised. The new collection is not added to the parent's dictionary
            // here.
            Parent = parent;
            }

        /// <summary>
        /// Создаёт корневую коллекцию с заданным начальным объёмом <c>ResourceCollection</c>. Для работы корневая
        /// коллекция использует свои провайдеры <c>CustomResourceRrovider</c> и <c>ResourceBehaviourRrovider</c>.
        /// </summary>
        public ResourceCollection(string id, int capacity)
            {
            checkCollectionEmpty(id);

            name = new Identifier(id);

            resources = new Dictionary<Identifier, Resource>(capacity);
            collections = new Dictionary<Identifier, ResourceCollection>(capacity);
            }

        /// <summary>
        /// Создаёт подчинённую коллекцию <c>ResourceCollection</c> с заданным начальным объёмом.
        /// По умолчанию используются провайдеры родительской коллекции.
        /// </summary>
        public ResourceCollection(string id, int capacity, ResourceCollection parent)
            {
            checkCollectionEmpty(id);

            if (parent == null)
                {
                throw new ArgumentNullException("ResourceCollection.parent");
                }

            parent.CheckDisposed();

            name = new Identifier(id);

            resources = new Dictionary<Identifier, Resource>(capacity);
            collections = new Dictionary<Identifier, ResourceCollection>(capacity);
            Parent = parent;
            }

        /// <summary>
        /// Считывает коллекцию <c>ResourceCollection</c> из существующего экземпляра.
        /// Клонируются провайдеры <c>CustomProvider</c> и <c>BehaviourProvider</c>,
        /// а также хэш элементов <c>Resource</c>.
        /// </summary>
        public ResourceCollection(ResourceCollection collection)
            {
            if (collection == null)
                {
                throw new ArgumentNullException("ResourceCollection.collection");
                }

            collection.CheckDisposed();

            // The new dictionaries hold the same Resource instances and child collections as the
            // source. Changing a stored resource is visible through both collections.
            resources = new Dictionary<Identifier, Resource>(collection.resources);

            if (collection.provider != null)
                {
                provider = new CustomResourceProvider(collection.provider);
                }

            behaviour = collection.behaviour;

            name = new Identifier(collection.name.Name);

            // The copy points at the same parent, but the parent's dictionary does not list it.
            parent = collection.parent;

            collections = new Dictionary<Identifier, ResourceCollection>(collection.collections);
            hiddenFlag = collection.hiddenFlag;
            readOnlyFlag = collection.readOnlyFlag;
            dontSaveDefaultValueFlag = collection.dontSaveDefaultValueFlag;
            parentDontSaveDefaultValueFlag = collection.parentDontSaveDefaultValueFlag;
            }

        /// <summary>
        /// Создаёт корневую коллекцию ресурсов по заранее загруженному потоку данных,
        /// который связан с каким-то источником (файл, сеть).
        /// </summary>
        /// <remarks>
        /// Метод создания корневой коллекции ресурсов: загружается уже с заранее загруженным содержимым.
        /// Так что добавлять ничего не надо, сразу её можно использовать в смысле <c>ResourceCollection</c>.
        /// </remarks>
        public ResourceCollection(BinaryReader reader)
            {
            if (reader == null)
                {
                throw new ArgumentNullException("ResourceCollection.reader");
                }

            resources = new Dictionary<Identifier, Resource>();
            collections = new Dictionary<Identifier, ResourceCollection>();
            // The constructor runs as a root load: no events are subscribed yet, and no parent
            // receives the bubbled ones.
            load(reader);
            }

        /// <summary>
        /// Создаёт подчинённую коллекцию ресурсов по заранее загруженному потоку данных,
        /// который связан с каким-то источником (файл, сеть).
        /// </summary>
        public ResourceCollection(BinaryReader reader, ResourceCollection parent)
            {
            if (reader == null)
                {
                throw new ArgumentNullException("ResourceCollection.reader");
                }

            if (parent == null)
                {
                throw new ArgumentNullException("ResourceCollection.parent");
                }

            parent.CheckDisposed();

            resources = new Dictionary<Identifier, Resource>();
            collections = new Dictionary<Identifier, ResourceCollection>();
            // parent is set directly before load, so the child's per-item events already bubble to
            // the parent, which is in the middle of its own load. The Parent checks and
            // ParentChanged are skipped.
            this.parent = parent;
            load(reader);
            }

        #endregion indefier
        #region indexer

        /// <summary>
        /// Получает и устанавливает новое значение ресурса.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь ресурса.
        /// В случе сеттера, если путь не существует, то он создаётся, как и ресурс в конце.</param>
        /// <returns>Получение возвращает значение свойства <c>Value</c>
        /// по указанному идентификатору или относительному пути, который может не включать идентификаторы
        /// последних имён коллекций ресурсов и их ресурсов (<c>Get</c>). Сеттер устанавливают ново значение для
        /// <c>Value</c> и в случае необходимости может устанавливать <c>DefaultValue</c> для ресурса  в виде
        /// массива <c>{Value, DefaultValue}</c> (<c>Set</c>).</returns>
        [System.Runtime.CompilerServices.IndexerName("Resource")]
        public object this[string id]
            {
            get
                {
                // Throws when the resource does not exist; see Get.
                return Get(id).Value;
                }

            set
                {
                // Goes through Set, so a two-element object array sets both Value and DefaultValue
                // and a missing path is created.
                Set(id, value);
                }
            }
        #endregion

        #region events

        /// <summary>
        /// Генерируется в случае смены имени коллекции (в рамках операции <c>Name</c>).
        /// </summary>
        public event EventHandler NameChanged
        {
            // Adds the handler without a lock. The new delegate is stored only if the field still
            // holds the value read at the start, and otherwise the loop retries with the current
            // value. Every event accessor in this class follows the same pattern.
            add
                {
                EventHandler d = nameChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref nameChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
        
            // Removal uses the same compare-and-retry loop as add, so concurrent add and remove
            // calls do not lose each other's changes.
            remove
                {
                EventHandler d = nameChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref nameChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены родителя коллекции (в рамках операций <c>Parent</c>, <c>AddCollection</c> и
        /// <c>SetCollection</c>).
        /// </summary>
        public event EventHandler ParentChanged
        {
            add
                {
                EventHandler d = parentChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref parentChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }

            remove
                {
                EventHandler d = parentChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref parentChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены устанавливаемого/сбрасываемого флага.
        /// </summary>
        public event EventHandler HiddenFlagChanged
        {
            add
                {
                EventHandler d = hiddenFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref hiddenFlagChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = hiddenFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref hiddenFlagChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены устанавливаемого/сбрасываемого флага.
        /// </summary>
        public event EventHandler ReadOnlyFlagChanged
        {
            add
                {
                EventHandler d = readOnlyFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref readOnlyFlagChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = readOnlyFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref readOnlyFlagChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется при смене флага не сохранения значения по умолчанию текущей коллекции элементами
        /// <c>Resource</c>.
        /// </summary>
        public event EventHandler DontSaveDefaultValueFlagChanged
        {
            add
                {
                EventHandler d = dontSaveDefaultValueFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref dontSaveDefaultValueFlagChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = dontSaveDefaultValueFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref dontSaveDefaultValueFlagChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется при смене флага использования родительского флага не сохранения значения по умолчанию
        /// текущей коллекции элементами  <c>Resource</c>.
        /// </summary>
        public event EventHandler ParentDontSaveDefaultValueFlagChanged
        {
            add
                {
                EventHandler d = parentDontSaveDefaultValueFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref parentDontSaveDefaultValueFlagChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = parentDontSaveDefaultValueFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref parentDontSaveDefaultValueFlagChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены провайдера расширений <c>CustomResourceProvider</c> для текущей коллекции
        /// (<c>CustomProvider</c>). Не является признаком работы коллекции без собственного провайдера, которая
        /// использует родительский провайдер.
        /// </summary>
        public event CancelEventHandler CustomProviderChanging
        {
            add
                {
                CancelEventHandler d = customProviderChanging;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref customProviderChanging, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = customProviderChanging;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref customProviderChanging, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены провайдера расширений <c>CustomResourceProvider</c> для текущей коллекции
        /// (<c>CustomProvider</c>). Не является признаком работы коллекции без собственного провайдера, которая
        /// использует родительский провайдер.
        /// </summary>
        public event EventHandler CustomProviderChanged
        {
            add
                {
                EventHandler d = customProviderChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref customProviderChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = customProviderChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref customProviderChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены провайдера поведения <c>ResourceBehaviourProvider</c> для текущей коллекции
        /// (<c>BehaviourProvider</c>). Не является признаком работы коллекции без собственного провайдера, которая
        /// использует родительский провайдер.
        /// </summary>
        public event CancelEventHandler BehaviourProviderChanging
        {
            add
                {
                CancelEventHandler d = behaviourProviderChanging;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref behaviourProviderChanging, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = behaviourProviderChanging;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref behaviourProviderChanging, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае смены провайдера поведения <c>ResourceBehaviourProvider</c> для текущей коллекции
        /// (<c>BehaviourProvider</c>). Не является признаком работы коллекции без собственного провайдера, которая
        /// использует родительский провайдер.
        /// </summary>
        public event EventHandler BehaviourProviderChanged
        {
            add
                {
                EventHandler d = behaviourProviderChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref behaviourProviderChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = behaviourProviderChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref behaviourProviderChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется в случае перед сбросом значений элементов текущей коллекции (<c>Reset</c>).
        /// </summary>
        /// <remarks>Для вложенных элементов не действует.</remarks>
        public event CancelEventHandler Resetting
        {
            add
                {
                CancelEventHandler d = resetting;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resetting, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = resetting;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resetting, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется неотменяемое событие при сбросе значений элементов текущей коллекции (<c>Reset</c>).
        /// </summary>
        /// <remarks>Для вложенных элементов не действует.</remarks>
        public event EventHandler Resetted
        {
            add
                {
                EventHandler d = resetted;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resetted, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = resetted;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resetted, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед событием сброса всех дочерних коллекций (<c>ResetAll</c> и некоторых других).
        /// </summary>
        /// <remarks>Для вложенных элементов не действует.</remarks>
        public event CancelEventHandler ResettingCollections
        {
            add
                {
                CancelEventHandler d = resettingCollections;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resettingCollections, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = resettingCollections;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resettingCollections, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется событие после сброса всех дочерних коллекций (<c>ResetAll</c> и некоторых других).
        /// </summary>
        /// <remarks>Для вложенных элементов не действует.</remarks>
        public event EventHandler ResettedCollections
        {
            add
                {
                EventHandler d = resettedCollections;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resettedCollections, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = resettedCollections;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resettedCollections, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется событие перед операцией очистки элементов текущей коллекции (<c>Clear</c>).
        /// </summary>
        public event CancelEventHandler Clearing
        {
            add
                {
                CancelEventHandler d = clearing;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearing, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = clearing;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearing, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется непереопределяемый метод событие после очистки всех элементов текущей коллекции
        /// (<c>Clear</c>).
        /// </summary>
        public event EventHandler Cleared
        {
            add
                {
                EventHandler d = cleared;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref cleared, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = cleared;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref cleared, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется событие перед очисткой дочерних коллекций (<c>ClearCollections</c> и некоторых других).
        /// </summary>
        public event CancelEventHandler ClearingCollections
        {
            add
                {
                CancelEventHandler d = clearingCollections;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearingCollections, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = clearingCollections;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearingCollections, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется неперегружаемое событие после очистки всех дочерних коллекций
        /// (<c>ClearCollections</c> и некоторых других).
        /// </summary>
        public event EventHandler ClearedCollections
        {
            add
                {
                EventHandler d = clearedCollections;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearedCollections, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = clearedCollections;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref clearedCollections, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед добавлением <c>Resource</c> в текущую коллекцию.
        /// </summary>
        public event ResourceCancelEventHandler ResourceAdding
        {
            add
                {
                ResourceCancelEventHandler d = resourceAdding;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceAdding, (ResourceCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCancelEventHandler d = resourceAdding;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceAdding, (ResourceCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после добавления <c>Resource</c> в текущую коллекцию.
        /// </summary>
        public event ResourceEventHandler ResourceAdded
        {
            add
                {
                ResourceEventHandler d = resourceAdded;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceAdded, (ResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceEventHandler d = resourceAdded;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceAdded, (ResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед удалением <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceCancelEventHandler ResourceRemoving
        {
            add
                {
                ResourceCancelEventHandler d = resourceRemoving;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceRemoving, (ResourceCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCancelEventHandler d = resourceRemoving;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceRemoving, (ResourceCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после удаления <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceEventHandler ResourceRemoved
        {
            add
                {
                ResourceEventHandler d = resourceRemoved;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceRemoved, (ResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceEventHandler d = resourceRemoved;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceRemoved, (ResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сбросом <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceCancelEventHandler ResourceResetting
        {
            add
                {
                ResourceCancelEventHandler d = resourceResetting;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceResetting, (ResourceCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCancelEventHandler d = resourceResetting;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceResetting, (ResourceCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сброса <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceEventHandler ResourceResetted
        {
            add
                {
                ResourceEventHandler d = resourceResetted;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceResetted, (ResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceEventHandler d = resourceResetted;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceResetted, (ResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сменой значения <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceCancelEventHandler ResourceChanging
        {
            add
                {
                ResourceCancelEventHandler d = resourceChanging;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceChanging, (ResourceCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCancelEventHandler d = resourceChanging;
                ResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceChanging, (ResourceCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сменой значения <c>Resource</c> из текущей коллекции.
        /// </summary>
        public event ResourceEventHandler ResourceChanged
        {
            add
                {
                ResourceEventHandler d = resourceChanged;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceChanged, (ResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceEventHandler d = resourceChanged;
                ResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceChanged, (ResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед добавлением <c>ResourceCollection</c> в текущую коллекцию.
        /// </summary>
        public event ResourceCollectionCancelEventHandler ResourceCollectionAdding
        {
            add
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionAdding;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionAdding, (ResourceCollectionCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionAdding;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionAdding, (ResourceCollectionCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после добавления <c>ResourceCollection</c> в текущую коллекцию.
        /// </summary>
        public event ResourceCollectionEventHandler ResourceCollectionAdded
        {
            add
                {
                ResourceCollectionEventHandler d = resourceCollectionAdded;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionAdded, (ResourceCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionEventHandler d = resourceCollectionAdded;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionAdded, (ResourceCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед удалением <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionCancelEventHandler ResourceCollectionRemoving
        {
            add
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionRemoving;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionRemoving, (ResourceCollectionCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionRemoving;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionRemoving, (ResourceCollectionCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после удаления <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionEventHandler ResourceCollectionRemoved
        {
            add
                {
                ResourceCollectionEventHandler d = resourceCollectionRemoved;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionRemoved, (ResourceCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionEventHandler d = resourceCollectionRemoved;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionRemoved, (ResourceCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сбросом <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionCancelEventHandler ResourceCollectionResetting
        {
            add
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionResetting;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionResetting, (ResourceCollectionCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionResetting;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionResetting, (ResourceCollectionCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сброса <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionEventHandler ResourceCollectionResetted
        {
            add
                {
                ResourceCollectionEventHandler d = resourceCollectionResetted;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionResetted, (ResourceCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionEventHandler d = resourceCollectionResetted;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionResetted, (ResourceCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сменой значения <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionCancelEventHandler ResourceCollectionChanging
        {
            add
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionChanging;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionChanging, (ResourceCollectionCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionCancelEventHandler d = resourceCollectionChanging;
                ResourceCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionChanging, (ResourceCollectionCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сменой значения <c>ResourceCollection</c> из текущей коллекции.
        /// </summary>
        public event ResourceCollectionEventHandler ResourceCollectionChanged
        {
            add
                {
                ResourceCollectionEventHandler d = resourceCollectionChanged;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionChanged, (ResourceCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                ResourceCollectionEventHandler d = resourceCollectionChanged;
                ResourceCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionChanged, (ResourceCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед началом операции по загрузке ресурсов.
        /// </summary>
        public event LoadCancelEventHandler Loading
        {
            add
                {
                LoadCancelEventHandler d = loading;
                LoadCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref loading, (LoadCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadCancelEventHandler d = loading;
                LoadCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref loading, (LoadCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после конца операции по загрузке ресурсов.
        /// </summary>
        public event LoadEventHandler Loaded
        {
            add
                {
                LoadEventHandler d = loaded;
                LoadEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref loaded, (LoadEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadEventHandler d = loaded;
                LoadEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref loaded, (LoadEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед началом операции по сохранению ресурсов.
        /// </summary>
        public event SaveCancelEventHandler Saving
        {
            add
                {
                SaveCancelEventHandler d = saving;
                SaveCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref saving, (SaveCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveCancelEventHandler d = saving;
                SaveCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref saving, (SaveCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после конца операции по сохранению ресурсов.
        /// </summary>
        public event SaveEventHandler Saved
        {
            add
                {
                SaveEventHandler d = saved;
                SaveEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref saved, (SaveEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveEventHandler d = saved;
                SaveEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref saved, (SaveEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед очисткой данного объекта (<c>Dispose</c>).
        /// </summary>
        public event EventHandler Disposing
        {
            add
                {
                EventHandler d = disposing;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref disposing, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = disposing;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref disposing, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после очистки данного объекта (<c>Dispose</c>).
        /// </summary>
        public event EventHandler Disposed
        {
            add
                {
                EventHandler d = disposed;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref disposed, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = disposed;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref disposed, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед обновлением ресурсов.
        /// </summary>
        public event CancelEventHandler ResourcesUpdating
        {
            add
                {
                CancelEventHandler d = resourcesUpdating;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourcesUpdating, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = resourcesUpdating;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourcesUpdating, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после обновления ресурсов.
        /// </summary>
        public event EventHandler ResourcesUpdated
        {
            add
                {
                EventHandler d = resourcesUpdated;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourcesUpdated, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = resourcesUpdated;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourcesUpdated, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед выполнением операции CRC загрузки.
        /// </summary>
        public event CancelEventHandler CrcLoadChecking
        {
            add
                {
                CancelEventHandler d = crcLoadChecking;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcLoadChecking, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = crcLoadChecking;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcLoadChecking, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после выполнения операции CRC загрузки.
        /// </summary>
        public event EventHandler CrcLoadChecked
        {
            add
                {
                EventHandler d = crcLoadChecked;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcLoadChecked, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = crcLoadChecked;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcLoadChecked, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед выполнением операции CRC сохранения.
        /// </summary>
        public event CancelEventHandler CrcSaveChecking
        {
            add
                {
                CancelEventHandler d = crcSaveChecking;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcSaveChecking, (CancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                CancelEventHandler d = crcSaveChecking;
                CancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcSaveChecking, (CancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после выполнения операции CRC сохранения.
        /// </summary>
        public event EventHandler CrcSaveChecked
        {
            add
                {
                EventHandler d = crcSaveChecked;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcSaveChecked, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = crcSaveChecked;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref crcSaveChecked, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после изменения флага <c>UseCrcSaveCheckingFlag</c>, указывающего на использование CRC
        /// при сохранении блоков ресурсов и коллекций.
        /// </summary>
        public event EventHandler UseCrcSaveCheckingFlagChanged
        {
            add
                {
                EventHandler d = useCrcSaveCheckingFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref useCrcSaveCheckingFlagChanged, (EventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                EventHandler d = useCrcSaveCheckingFlagChanged;
                EventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref useCrcSaveCheckingFlagChanged, (EventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед загрузкой отдельного ресурса в рамках общей операции загрузки.
        /// </summary>
        public event LoadObjectCancelEventHandler ResourceLoading
        {
            add
                {
                LoadObjectCancelEventHandler d = resourceLoading;
                LoadObjectCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceLoading, (LoadObjectCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadObjectCancelEventHandler d = resourceLoading;
                LoadObjectCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceLoading, (LoadObjectCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед загрузкой отдельной дочерней коллекции в рамках общей операции загрузки.
        /// </summary>
        public event LoadObjectCancelEventHandler ResourceCollectionLoading
        {
            add
                {
                LoadObjectCancelEventHandler d = resourceCollectionLoading;
                LoadObjectCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionLoading, (LoadObjectCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadObjectCancelEventHandler d = resourceCollectionLoading;
                LoadObjectCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionLoading, (LoadObjectCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после загрузки отдельного ресурса в рамках общей операции загрузки.
        /// </summary>
        public event LoadResourceEventHandler ResourceLoaded
        {
            add
                {
                LoadResourceEventHandler d = resourceLoaded;
                LoadResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceLoaded, (LoadResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadResourceEventHandler d = resourceLoaded;
                LoadResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceLoaded, (LoadResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после загрузки отдельной дочерней коллекции в рамках общей операции загрузки.
        /// </summary>
        public event LoadCollectionEventHandler ResourceCollectionLoaded
        {
            add
                {
                LoadCollectionEventHandler d = resourceCollectionLoaded;
                LoadCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionLoaded, (LoadCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                LoadCollectionEventHandler d = resourceCollectionLoaded;
                LoadCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionLoaded, (LoadCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сохранением отдельного ресурса в рамках общей операции сохранения.
        /// </summary>
        public event SaveResourceCancelEventHandler ResourceSaving
        {
            add
                {
                SaveResourceCancelEventHandler d = resourceSaving;
                SaveResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceSaving, (SaveResourceCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveResourceCancelEventHandler d = resourceSaving;
                SaveResourceCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceSaving, (SaveResourceCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется перед сохранением отдельной дочерней коллекции в рамках общей операции сохранения.
        /// </summary>
        public event SaveCollectionCancelEventHandler ResourceCollectionSaving
        {
            add
                {
                SaveCollectionCancelEventHandler d = resourceCollectionSaving;
                SaveCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionSaving, (SaveCollectionCancelEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveCollectionCancelEventHandler d = resourceCollectionSaving;
                SaveCollectionCancelEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionSaving, (SaveCollectionCancelEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сохранения отдельного ресурса в рамках общей операции сохранения.
        /// </summary>
        public event SaveResourceEventHandler ResourceSaved
        {
            add
                {
                SaveResourceEventHandler d = resourceSaved;
                SaveResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceSaved, (SaveResourceEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveResourceEventHandler d = resourceSaved;
                SaveResourceEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceSaved, (SaveResourceEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        /// <summary>
        /// Генерируется после сохранения отдельной дочерней коллекции в рамках общей операции сохранения.
        /// </summary>
        public event SaveCollectionEventHandler ResourceCollectionSaved
        {
            add
                {
                SaveCollectionEventHandler d = resourceCollectionSaved;
                SaveCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionSaved, (SaveCollectionEventHandler)Delegate.Combine(d2, value), d2);

                    } while (d != d2);
                }
            remove
                {
                SaveCollectionEventHandler d = resourceCollectionSaved;
                SaveCollectionEventHandler d2;

                do
                    {
                    d2 = d;
                    d = Interlocked.CompareExchange(ref resourceCollectionSaved, (SaveCollectionEventHandler)Delegate.Remove(d2, value), d2);

                    } while (d != d2);
                }
        }

        #endregion

        #region funcs

        #region interface WBR
        /// <summary>
        /// Удаляет все элементы и дочерние коллекции из текущей коллекции.
        /// </summary>
        /// <returns><c>True</c> если была проведена хоть одна успешная операция удаления.</returns>
        public bool ClearAll()
            {
            // Clear consumes the ignore flags. They are put back so that ClearCollections is
            // judged with the same flags the caller set.
            bool reserveReadOnly = ignoreReadOnlyCommandFlag;
            bool ReserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            bool result = this.Clear();
            ignoreReadOnlyCommandFlag = reserveReadOnly;
            ignoreInnerReadOnlyCommandFlag = ReserveReadOnly;
            bool reserve = this.ClearCollections();
            return result || reserve;
            }

        /// <summary>
        /// Добавляет заранее созданный ресурс в рамках именованного или анонимного ресурса.
        /// </summary>
        /// <param name="resource">Заранее созданный ресурс для добавления. См. <c>FimerRealisations</c></param>
        /// <remarks>Если имя ресурса не задано, то с ним нельзя будет работать, как с подчинённым значением,
        /// но его можно будет встроить в другой ресурс <c>ResourceBase</c>. Метод добавляет переданный ресурс
        /// без копирования. Это уменьшает требуемый объём памяти и увеличивает производительность. Однако при
        /// этом необходимо, чтобы добавляемый ресурс и был уникальным. А именно, необходимо обеспечить
        /// единственность ресурса в рамках дерева его родительских коллекций <c>ResourceCollection</c> для того
        /// чтобы не нарушить корректность структуры. А для этого нужно так же следить за добавлением
        /// родительских <c>ResourceCollection</c>. При добавлении ресурса, если у него не установлен
        /// <c>CustomResourceProvider</c>, задаётся соответствующий провайдер, как и
        /// <c>ResourceBehaviourProvider</c> (также, как и в рамках операции создания коллекции).</remarks>
        public void Add(Resource resource)
            {
            CheckDisposed();
            successFlag = false;

            if (resource == null)
                {
                throw new ArgumentNullException("resource");
                }

            checkCollectionReadOnly();

            if (resource.Name == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId,
                    "Попытка добавления ресурса с пустым идентификатором");
                }

            // The key is the resource's own Id, so Add cannot store a resource under a name
            // different from its own.
            Identifier Id = resource.Id;
            checkResourceExist(Id);
            ResourceCancelEventArgs e = new ResourceCancelEventArgs(resource.Name, resource);
            OnResourceAdding(e);

            if (e.Cancel)
                {
                return;
                }

            // The instance is stored as it is, without a copy, and receives this collection's
            // providers if it has none.
            addResource(resource, Id);
            successFlag = true;
            OnResourceAdded(new ResourceEventArgs(resource.Name, resource));
            }

        /// <summary>
        /// Добавляет заранее созданный ресурс в рамках текущей коллекции ресурсов по указанному идентификатору
        /// или по относительному пути в который входит идентификатор.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        /// <param name="resource">Заранее созданный ресурс для добавления.</param>
        /// <remarks>
        /// Метод добавляет переданный ресурс без копирования. Это уменьшает требуемый объём памяти и увеличивает
        /// производительность. Однако при этом необходимо, чтобы добавляемый ресурс и был уникальным. А именно,
        /// необходимо обеспечить единственность ресурса в рамках дерева его родительских коллекций
        /// <c>ResourceCollection</c> для того чтобы не нарушить корректность структуры. А для этого нужно так же
        /// следить за добавлением родительских <c>ResourceCollection</c>. При добавлении ресурса, если у него
        /// не установлен <c>CustomResourceProvider</c>, задаётся соответствующий провайдер, как и
        /// <c>ResourceBehaviourProvider</c> (также, как и в рамках операции создания коллекции).
        /// </remarks>
        public void Add(Resource resource, string id)
            {
            CheckDisposed();
            successFlag = false;

            if (resource == null)
                {
                throw new ArgumentNullException("resource");
                }

            checkResourceEmpty(id);
            ResourceCollection collection;
            string resName;
            // Missing collections on the path are created before the checks below run.
            Resource res = getResourceExtend(id, out collection, out resName);
            collection.checkCollectionReadOnly();
            Identifier Id = new Identifier(resName);
            collection.checkResourceExist(Id);

            if (res != null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId,
                        "Имя ресурса не может повторяться");
                }

            ResourceCancelEventArgs e = new ResourceCancelEventArgs(resName, resource);
            collection.OnResourceAdding(e);

            if (e.Cancel)
                {
                return;
                }

            // задаём имя только, если оно отсутствовало, остальных случаях оставляем без изменений
            if (resource.Name == null)
                {
                // An unnamed resource is not changed. A clone is named and stored, so the caller's
                // instance stays without a name.
                Resource reserve = (Resource)resource.Clone();
                reserve.Name = resName;
                collection.addResource(reserve, Id);
                successFlag = true;
                collection.OnResourceAdded(new ResourceEventArgs(resName, reserve));
                return;
                }

            collection.addResource(resource, Id);
            successFlag = true;
            collection.OnResourceAdded(new ResourceEventArgs(resName, resource));
            }

        #endregion
        #region Remove

        /// <summary>
        /// Удаляет ресурсы из текущей коллекции по указанному относительному пути.
        /// </summary>
        /// <param name="id">Относительный путь для поиска удаляемых ресурсов.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>.</remarks>
        public void Remove(string id)
            {
            if (!TryRemove(id))
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidResourceId,
                    "Ресурсы для удаления не найдены");
                }
            }

        /// <summary>
        /// Удаляет ресурсы из текущей коллекции по указанному относительному пути.
        /// </summary>
        /// <returns><c>True</c> если удаление прошло успешно.</returns>
        /// <param name="id">Относительный путь для поиска удаляемых ресурсов. Путь должен явно указывать нужные
        /// ресурсы.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>.</remarks>
        public bool TryRemove(string id)
            {
            CheckDisposed();
            successFlag = false;
            // The inner read-only override is copied for this call and cleared at once, so it
            // applies to this call only.
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();
            checkResourceEmpty(id);

            bool result = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                {
                // Throwing here would stop the whole pass with some matches already removed. This
                // collection is skipped instead, and its ignore flag is consumed by the check.
                if (collection.isCollectionReadOnly())
                    {
                    // здесь нельзя вывести исключение
                    return false;
                    }

                // Read-only resources are removed only with the saved override or their own ignore
                // flag.
                if (canApplyResourceAction(resource, reserveReadOnly))
                    {
                    resource.IgnoreReadOnlyCommandFlag = false;
                    // Removal changes resources during the enumeration in resourceDoSmth, which
                    // restarts its pass after that.
                    return collection.removeResource(key, resource);
                    }

                return false;
                });

            successFlag = true;
            return result;
            }
        #endregion
        #region Reset

        /// <summary>
        /// Осуществляет сброс значения со значением по умолчанию в ресурсах из текущей коллекции
        /// по указанному относительному пути.
        /// </summary>
        /// <param name="id">Относительный путь для поиска ресурсов.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>.</remarks>
        public void Reset(string id)
            {
            if (!TryReset(id))
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidResourceId,
                    "Ресурсы для сброса значения не найдены");
                }
            }

        /// <summary>
        /// Осуществляет сброс значения со значением по умолчанию в ресурсах из текущей коллекции
        /// по указанному относительному пути.
        /// </summary>
        /// <returns><c>True</c> если сброс прошёл успешно.</returns>
        /// <param name="id">Относительный путь для поиска ресурсов. Путь должен явно указывать нужные ресурсы.
        /// </param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>.</remarks>
        public bool TryReset(string id)
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();
            checkResourceEmpty(id);

            // Same gating as TryRemove. Each matched resource is reset to its default instead of
            // removed.
            bool result = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                {
                if (collection.isCollectionReadOnly())
                    {
                    // здесь нельзя вывести исключение
                    return false;
                    }

                if (canApplyResourceAction(resource, reserveReadOnly))
                    {
                    resource.IgnoreReadOnlyCommandFlag = false;
                    return collection.resetResource(key, resource);
                    }

                return false;
                });

            successFlag = true;
            return result;
            }
        #endregion
        #region Get, set, has

        /// <summary>
        /// Возвращает ресурс по указанному в пути идентификатору ресурса, е сли его не существует, то генерируется
        /// исключение.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или относительный путь, включающий идентификатор
        /// последнего ресурса при отсутствии последних имён коллекций.</param>
        /// <returns>Найденный ресурс.</returns>
        public Resource Get(string id)
            {
            CheckDisposed();
            successFlag = false;
            checkResourceEmpty(id);
            ResourceCollection collection;
            // A missing collection on the path throws from getResource itself, while a missing
            // resource gives null here.
            Resource res = getResource(id, out collection);
            
            if (res == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId, "Попытка прочитать ресурс по несуществующему идентификатору");
                }

            successFlag = true;
            return res;
            }

        /// <summary>
        /// Устанавливает ресурс по указанному в пути идентификатору ресурса и значение,
        /// определяемое <c>value</c>. Если ресурса не существует, то он создаётся.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или относительный путь, включающий идентификатор
        /// последнего ресурса при отсутствии последних имён коллекций. Если ресурс отсутствует, то он создаётся.</param>
        /// <param name="value">Устанавливаемое значение. Если равно <c>null</c> то генерируется исключение.
        /// <para>Может быть преобразовано с помощью <c>CustomProvider.GetEnframedObject</c> (может возбуждаться
        /// исключение, оно может возвращать значения равные <c>null</c>).</para>
        /// <para>Если ресурс уже существует, то будет перезаписано только его основное значение. Если требовалось
        /// перезаписать значение по умолчанию, то передаётся массив объектов, где на первом месте должно лежать
        /// основное значение, а на втором значение по умолчанию.</para>
        /// <para>Если значение равно экземпляру <c>ICustomResource</c> или массиву <c>ICustomResource[]</c>,
        /// то устанавливается дефолтное значение не присутствующее в хранилище. В них потом рассчитывается
        /// действительное значение свойства <c>Value</c> дефолтного значения ресурса.</para></param>
        /// <returns><c>true</c> если установка прошла успешно.</returns>
        public bool Set(string id, object value)
            {
            CheckDisposed();
            successFlag = false;
            // The inner override is taken before any validation. It is therefore consumed even
            // when this call throws.
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();

            if (value == null)
                {
                throw new ArgumentNullException("value");
                }

            checkResourceEmpty(id);
            CustomResourceProvider provider = CustomProvider;

            if (provider != null)
                {
                // The provider sees the argument before any array is taken apart, so it may turn a
                // value into an array or the other way round.
                value = provider.GetEnframedObject(value);
                }

            object Value = null;
            object defValue = null;
            bool defValueSet = false;
            object[] array = value as object[];

            // An object array is read as {Value} or {Value, DefaultValue}. An ICustomResource[] or a
            // string[] (also an object[] by array covariance) is kept whole as one value.
            if ((array != null) && !(value is ICustomResource[]) && !(value is string[]))
                {
                // A one-element array sets only Value, which is how SetValue leaves an existing
                // default untouched.
                if (array.Length == 1)
                    {
                    Value = array[0];
                    }
                else if (array.Length == 2)
                    {
                    Value = array[0];
                    defValue = array[1];
                    defValueSet = true;

                    if (defValue == null)
                        {
                        throw new ArgumentNullException("value->DefaultValue");
                        }
                    }
                else
                    {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidArgument, "Значение аргумента для индексатора задано неверно");
                    }

                if (Value == null)
                    {
                    throw new ArgumentNullException("value->Value");
                    }
                }
            else
                {
                Value = value;
                }

            // Without an explicit default, a newly created resource takes Value as its default. An
            // existing resource keeps its own default.
            if (!defValueSet)
                {
                defValue = Value;
                }

            try
                {
                // A path without masks names exactly one resource, which is created along with any
                // missing collections when it does not exist.
                if (ResourceTools.IdentifierPathIsValid(id))
                    {
                    ResourceCollection collection;
                    Resource resource;
                    string name;
                    resource = getResourceExtend(id, out collection, out name);

                    // The new resource goes through Add. That applies this collection's read-only
                    // check and raises the adding events.
                    if (resource == null)
                        {
                        collection.Add(new Resource(Value,
                            defValue,
                            name,
                            provider,
                            BehaviourProvider));
                        }
                    else
                        {
                        // An existing read-only resource stops the call with ResourceReadOnly
                        // unless the saved override or its own ignore flag allows the write.
                        if (canApplyResourceAction(resource, reserveReadOnly))
                            {
                            if (defValueSet)
                                {
                                // canApplyResourceAction has already allowed the write, so the
                                // resource's own gate is opened for each of the two writes.
                                resource.IgnoreReadOnlyCommandFlag = true;
                                resource.DefaultValue = defValue;
                                }

                            resource.IgnoreReadOnlyCommandFlag = true;
                            resource.Value = Value;
                            }
                        else
                            {
                            throwResourceReadOnly(resource);
                            }
                        }

                    successFlag = true;
                    return true;
                    }

                // A masked path only changes resources that already exist, creating nothing. Each
                // change can be cancelled through ResourceChanging.
                bool iResult = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                    {
                    if (canApplyResourceAction(resource, reserveReadOnly))
                        {
                        ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, resource);
                        collection.OnResourceChanging(e);

                        if (e.Cancel)
                            {
                            return false;
                            }

                        if (defValueSet)
                        {
                            resource.IgnoreReadOnlyCommandFlag = true;
                            resource.DefaultValue = defValue;
                            }
                        
                        resource.IgnoreReadOnlyCommandFlag = true;
                        resource.Value = Value;
                        collection.OnResourceChanged(new ResourceEventArgs(key.Name, resource));
                        return true;
                        }

                    return false;
                    });

                successFlag = true;
                return iResult;
                }
            catch (ResourceException e)
                {
                // An InvalidType from the resource means the value does not fit, and it is
                // reported as InvalidArgument. Other resource errors pass through unchanged.
                switch (e.ExceptionType)
                    {
                    case ResourceExceptionType.InvalidType:
                        {
                        throw new ResourceCollectionException(this,
                            ResourceCollectionExceptionType.InvalidArgument,
                            "Значение аргумента задано неверно",
                            e);
                        }
                    default:
                        {
                        throw;
                        }
                    }
                }
            }

        /// <summary>
        /// Устанавливает ресурс по указанному в пути идентификатору ресурса и значениям,
        /// определяемым параметрами <c>value, defValue</c>. Если ресурса не существует, то он создаётся.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или относительный путь, включающий идентификатор
        /// последнего ресурса при отсутствии последних имён коллекций. Если ресурс отсутствует, то он создаётся.</param>
        /// <param name="value">Устанавливаемое значение. Если равно <c>null</c> то генерируется исключение.
        /// <para>Может быть преобразовано с помощью <c>CustomProvider.GetEnframedObject</c> (может возбуждаться
        /// исключение, оно может возвращать значения равные <c>null</c>).</para>
        /// <para>Если ресурс уже существует, то будет перезаписано только его основное значение. Если требовалось
        /// перезаписать значение по умолчанию, то передаётся массив объектов, где на первом месте должно лежать
        /// основное значение, а на втором значение по умолчанию.</para>
        /// <para>Если значение равно экземпляру <c>ICustomResource</c> или массиву <c>ICustomResource[]</c>,
        /// то устанавливается <c>defValue</c>, которое не присутствует в хранилище. В нём потом рассчитывается
        /// действительное значение свойства <c>Value</c>.</para></param>
        /// <param name="defValue">Новое значение по умолчанию. Если равно <c>null</c> то генерируется исключение.
        /// <para>Может быть преобразовано с помощью <c>CustomProvider.GetEnframedObject</c> (может возбуждаться
        /// исключение, оно может возвращать значения равные <c>null</c>).</para></param>
        /// <returns><c>true</c> если установка прошла успешно.</returns>
        public bool Set(string id, object value, object defValue)
            {
            // Example: Set("a", 5, 0) stores Value 5 and DefaultValue 0, even on an existing
            // resource.
            return Set(id, new object[] { value, defValue });
            }

		/// <summary>
        /// Устанавливает ресурс по указанному в пути идентификатору ресурса, значению,
        /// определяемому <c>defValue</c>, а так же в значение свойство текущего 
		/// ресурса из по умолчанию. Если ресурса не существует, то он создаётся.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или относительный путь, включающий идентификатор
        /// последнего ресурса при отсутствии последних имён коллекций. Если ресурс отсутствует, то он создаётся.</param>
        /// <param name="defValue">Устанавливаемое по умолчанию. Если равно <c>null</c> то
		/// генерируется исключение.
        /// <para>Может быть преобразовано с помощью <c>CustomProvider.GetEnframedObject</c>
        /// (может возбуждаться исключение, оно может возвращать значения равные <c>null</c>).</para>
        /// <para>Если ресурс уже существует, то будет перезаписано только его основное значение. 
		/// Если требовалось перезаписать значение по умолчанию, то передаётся массив объектов, где на
		/// первом месте должно лежать основное значение, а на втором значение по умолчанию.</para>
        /// <para>Если значение равно экземпляру <c>ICustomResource</c> или массиву <c>ICustomResource[]</c>,
        /// то устанавливается <c>defValue</c>, которое не присутствует в хранилище. В нём потом рассчитывается
        /// действительное значение свойства <c>Value</c>.</para></param>
        /// <returns><c>true</c> если установка прошла успешно.</returns>
		public bool SetDefault(string id, object defValue)
            {
            // Value and DefaultValue both become defValue, on new and existing resources alike.
            return Set(id, new object[] { defValue, defValue });
            }

        /// <summary>
        /// Устанавливает ресурс по указанному в пути идентификатору ресурса, значению,
        /// определяемому <c>value</c>, а так же значение по умолчанию ресурса. Если ресурса 
		/// не существует, то он создаётся.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или относительный путь, включающий идентификатор
        /// последнего ресурса при отсутствии последних имён коллекций. Если ресурс отсутствует, то он создаётся.</param>
        /// <param name="value">Устанавливаемое значение. Если равно <c>null</c> то
		/// генерируется исключение.
        /// <para>Может быть преобразовано с помощью <c>CustomProvider.GetEnframedObject</c>
        /// (может возбуждаться исключение, оно может возвращать значения равные <c>null</c>).</para>
        /// <para>Если ресурс уже существует, то будет перезаписано только его основное значение. 
		/// Если требовалось перезаписать значение по умолчанию, то передаётся массив объектов, где на
		/// первом месте должно лежать основное значение, а на втором значение по умолчанию.</para>
        /// <para>Если значение равно экземпляру <c>ICustomResource</c> или массиву <c>ICustomResource[]</c>,
        /// то устанавливается дефолтное значение не присутствующее в хранилище. В них потом рассчитывается
        /// действительное значение свойства <c>Value</c> дефолтного значения ресурса.</para></param>
        /// <returns><c>true</c> если установка прошла успешно.</returns>
        public bool SetValue(string id, object value)
            {
            // The one-element array leaves the DefaultValue of an existing resource unchanged.
            return Set(id, new object[] { value });
            }
        
        /// <summary>
        /// Проверяет наличие ресурса или всех ресурсов по маске в рамках текущей коллекции ресурсов и её дочерних
        /// коллекций.
        /// </summary>
        /// <param name="id">Идентификатор ресурса, маска для поиска ресурсов или относительный путь. Не
        /// заканчивается маской.</param>
        /// <returns><c>true</c> если хотя бы один ресурс найден.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool Has(string id)
            {
            CheckDisposed();
            successFlag = false;
            useIgnoreHidden();
            checkResourceEmpty(id);
            bool result = false;

            // A missing collection on the path, or an invalid name, counts as "not found" and
            // returns false instead of throwing.
            try
                {
                result = resourceDoSmth(id, (Resource resource, ResourceCollection res, Identifier key) =>
                    {
                    return true;
                    });
                }
            catch (ResourceCollectionException e)
                {
                switch (e.ExceptionType)
                    {
                    case ResourceCollectionExceptionType.InvalidResourceId:
                        {
                        break;
                        }

                    case ResourceCollectionExceptionType.InvalidCollectionId:
                        {
                        break;
                        }

                    default:
                        {
                        throw;
                        }
                    }
                }

            successFlag = true;
            return result;
            }
        #endregion
        #region AddCollection

        /// <summary>
        /// Добавляет заранее созданную дочернюю коллекцию <c>ResourceCollection</c> в рамках текущей коллекции
        /// (выполняет её расширение).
        /// </summary>
        /// <param name="collection">Заранее созданная объект <c>ResourceCollection</c>. См.
        /// <c>FimerRealisations</c></param>
        /// <remarks>Если имя дочерней коллекции не задано, то с ней нельзя будет работать, как с подчинённой
        /// коллекцией, но её можно будет использовать, как корневую в рамках новой иерархии иерархии. Метод добавляет
        /// переданную коллекцию без копирования. Это уменьшает требуемый объём памяти и увеличивает производительность.
        /// Однако при этом необходимо, чтобы добавляемая коллекция ресурсов и была уникальной. А именно, необходимо
        /// обеспечить единственность ресурса в рамках дерева его родительских коллекций <c>ResourceCollection</c> для
        /// того чтобы не нарушить корректность структуры. А для этого нужно следить за добавлением родительских
        /// <c>ResourceCollection</c>.</remarks>
        public void AddCollection(ResourceCollection collection)
            {
            CheckDisposed();
            successFlag = false;

            if (collection == null)
                {
                throw new ArgumentNullException("collection");
                }

            checkCollectionReadOnly();

            // Rejects a collection that is already somewhere in this tree, including this tree's
            // root.
            checkCollectionUnique(collection);

            if (collection.Name == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "Попытка добавления коллекции с пустым идентификатором");
                }

            Identifier Id = collection.Id;
            checkCollectionExist(Id);
            ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(collection.Name, collection);
            OnResourceCollectionAdding(e);

            if (e.Cancel)
                {
                return;
                }

            // The parent is set before the dictionary entry. Parent's own checks can still throw
            // at this point, before anything is stored.
            collection.Parent = this;
            collections.Add(Id, collection);
            successFlag = true;
            OnResourceCollectionAdded(new ResourceCollectionEventArgs(collection.Name, collection));
            }

        /// <summary>
        /// Добавляет заранее созданную дочернюю коллекцию <c>ResourceCollection</c> в рамках текущей коллекции по
        /// указанному идентификатору или по относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        /// <param name="collection">Заранее созданная коллекция а <c>ResourceCollection</c>. </param>
        /// <remarks>
        /// Метод добавляет переданную коллекцию без копирования. Это уменьшает требуемый объём памяти и увеличивает
        /// производительность. Однако при этом необходимо, чтобы добавляемая коллекция ресурсов и была уникальной. А
        /// именно, необходимо обеспечить единственность ресурса в рамках дерева его родительских коллекций
        /// <c>ResourceCollection</c> для того чтобы не нарушить корректность структуры. А для этого нужно следить за
        /// добавлением родительских <c>ResourceCollection</c>.
        /// </remarks>
        public void AddCollection(ResourceCollection collection, string id)
            {
            CheckDisposed();
            successFlag = false;

            if (collection == null)
                {
                throw new ArgumentNullException("collection");
                }

            checkCollectionEmpty(id);

            checkCollectionUnique(collection);

            string colName;
            // Missing collections on the path are created. The new child is then added to the last
            // of them, under the name given in id, not its own Name.
            ResourceCollection Collection = getCollectionExtend(id, out colName);
            Collection.checkCollectionReadOnly();
            Identifier Id = new Identifier(colName);
            Collection.checkCollectionExist(Id);
            ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(colName, collection);
            Collection.OnResourceCollectionAdding(e);

            if (e.Cancel)
                {
                return;
                }

            collection.Parent = Collection;
            Collection.collections.Add(Id, collection);
            successFlag = true;
            Collection.OnResourceCollectionAdded(new ResourceCollectionEventArgs(colName, collection));
            }

        /// <summary>
        /// Создает дочернюю коллекцию <c>ResourceCollection</c> в рамках текущей коллекции по указанному
        /// идентификатору или по относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор новой дочерней коллекции или относительный путь, в котором заканчивается
        /// идентификатор.</param>
        /// <remarks>Есть возможность создания только одиночных идентификаторов.</remarks>
        public void AddCollection(string id)
            {
            CheckDisposed();
            successFlag = false;

            checkCollectionEmpty(id);

            string colName;
            ResourceCollection Collection = getCollectionExtend(id, out colName);
            Collection.checkCollectionReadOnly();
            Identifier Id = new Identifier(colName);
            Collection.checkCollectionExist(Id);
            ResourceCollection coll = null;
            ResourceCollection reserve = null;
            ResourceCollectionCancelEventArgs e;

            try
                {
                // The new child already points at its parent when ResourceCollectionAdding runs,
                // so handlers see a complete collection.
                reserve = new ResourceCollection(colName, Collection);
                e = new ResourceCollectionCancelEventArgs(colName, reserve);
                Collection.OnResourceCollectionAdding(e);
                coll = reserve;
                reserve = null;
                }
            finally
                {
                // reserve is still set only when the constructor or a handler threw, and then the
                // new collection is disposed.
                if (reserve != null)
                    {
                    reserve.Dispose();
                    }
                }

            // A cancelled add disposes the collection that was created for it.
            if (e.Cancel)
                {
                coll.Dispose();
                return;
                }

            Collection.collections.Add(Id, coll);
            successFlag = true;
            Collection.OnResourceCollectionAdded(new ResourceCollectionEventArgs(colName, coll));
            }
        #endregion
        #region RemoveCollection

        /// <summary>
        /// Удаляет дочерние коллекции из текущей коллекции по указанному идентификатору или по относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public void RemoveCollection(string id)
            {
            if (!TryRemoveCollection(id))
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidCollectionId,
                    "Коллекции ресурсов для удаления не найдены");
                }
            }

        /// <summary>
        /// Удаляет дочерние коллекции из текущей коллекции по указанному идентификатору или по относительному пути.
        /// </summary>
        /// <returns><c>True</c> если удаление прошло успешно.</returns>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool TryRemoveCollection(string id)
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();
            checkCollectionEmpty(id);

            bool result = collectionDoSmth(id, (ResourceCollection collection, Identifier key) =>
                {
                if (collection == this)
                    {
                    return false;
                    }

                // The owner of the matched child. It is the read-only state of the owner that
                // decides whether the child may be removed.
                ResourceCollection wrap = collection.Parent;

                if (wrap.isCollectionReadOnly())
                    {
                    // ошибка не генерируется
                    return false;
                    }

                if (canApplyCollectionAction(collection, reserveReadOnly))
                    {
                    collection.ignoreReadOnlyCommandFlag = false;
                    ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(key.Name, collection);
                    wrap.OnResourceCollectionRemoving(e);

                    if (e.Cancel)
                        {
                        return false;
                        }

                    // The Removed event is raised before Dispose, so handlers still receive a
                    // usable collection.
                    wrap.collections.Remove(key);
                    wrap.OnResourceCollectionRemoved(new ResourceCollectionEventArgs(key.Name, collection));
                    collection.Dispose();
                    return true;
                    }

                return false;
                });

            successFlag = true;
            return result;
            }
        #endregion
        #region GetCollection

        /// <summary>
        /// Возвращает дочернюю коллекцию <c>ResourceCollection</c> по указанному идентификатору или по
        /// относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        public ResourceCollection GetCollection(string id)
            {
            CheckDisposed();
            successFlag = false;
            checkCollectionEmpty(id);
            string lastName;
            // A missing collection on the path throws from the walk itself; only a missing last
            // segment gives null here.
            ResourceCollection Collection = getLastCollection(id, out lastName);
            
            if (Collection == null)
                {
                throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidCollectionId,
                    "Попытка прочитать коллекцию ресурсов по несуществующему идентификатору или пути");
                }

            successFlag = true;
            return Collection;
            }

        /// <summary>
        /// Устанавливает дочернюю коллекцию <c>ResourceCollection</c> по указанному идентификатору или по
        /// относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.
        /// При отсутствии текущего расширяет иерархию (сама и её родитель).</param>
        /// <param name="collection">Объект <c>ResourceCollection</c>.</param>
        public void SetCollection(string id, ResourceCollection collection)
            {
            CheckDisposed();
            successFlag = false;
            bool ReserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            
            if (collection == null)
                {
                throw new ArgumentNullException("collection");
                }

            checkCollectionEmpty(id);
            string lastName;
            // The path must already exist up to the last segment; nothing is created in this call.
            ResourceCollection reserve = getCollection(id, out lastName);
            
            if (!canApplyCollectionAction(reserve, ReserveReadOnly))
                {
                reserve.throwCollectionReadOnly();
                }
            
            reserve.ignoreReadOnlyCommandFlag = false;
            Identifier Id = new Identifier(lastName);
            ResourceCollection Collection;

            if (!reserve.collections.TryGetValue(Id, out Collection))
                {
                Collection = null;
                }

            if (Collection != null)
                {
                if (Collection == collection)
                    {
                    return;
                    }

                if (!canApplyCollectionAction(Collection, ReserveReadOnly))
                    {
                    Collection.throwCollectionReadOnly();
                    }

                Collection.ignoreReadOnlyCommandFlag = false;

                ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(lastName, collection);
                reserve.OnResourceCollectionChanging(e);

                if (e.Cancel)
                    {
                    return;
                    }

                // The old child is replaced under the same key and then disposed.
                reserve.collections[Id] = collection;
                Collection.Dispose();
                successFlag = true;
                reserve.OnResourceCollectionChanged(new ResourceCollectionEventArgs(lastName, collection));
                }
            else
                {
                // The read-only decision was already made above with the saved override. The gate
                // is opened so that the check inside AddCollection does not reject it again.
                reserve.ignoreReadOnlyCommandFlag = true;
                reserve.AddCollection(collection, lastName);
                successFlag = true;
                }
            }

        #endregion
        #region HasCollection

        /// <summary>
        /// Проверяет наличие дочерней коллекции или всех коллекций по маске (для текущей и дочерних) по указанному
        /// идентификатору или относительному пути.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, в котором заканчивается идентификатор.</param>
        /// <returns><c>True</c> если хотя бы одна дочерняя коллекция найдена.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool HasCollection(string id)
            {
            CheckDisposed();
            successFlag = false;
            useIgnoreHidden();
            checkCollectionEmpty(id);
            bool result = false;

            try
                {
                result = collectionDoSmth(id, (ResourceCollection collection, Identifier key) =>
                    {
                    return true;
                    });
                }
            catch (ResourceCollectionException e)
                {
                // As in Has, a missing collection on the path gives false instead of an exception.
                switch (e.ExceptionType)
                    {
                    case ResourceCollectionExceptionType.InvalidResourceId:
                        {
                        break;
                        }

                    case ResourceCollectionExceptionType.InvalidCollectionId:
                        {
                        break;
                        }

                    default:
                        {
                        throw;
                        }
                    }
                }

            successFlag = true;
            return result;
            }
        #endregion
        #region ResetCollection

        /// <summary>
        /// Осуществляет сброс значений со значениями по умолчанию в ресурсах из дочерних коллекций текущей
        /// коллекции по указанному относительному пути.
        /// </summary>
        /// <param name="id">Относительный путь для поиска дочерних коллекций.</param>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public void ResetCollection(string id)
            {
            if (!TryResetCollection(id))
                {
                throw new ResourceCollectionException(this,
                    ResourceCollectionExceptionType.InvalidCollectionId,
                    "Коллекции для сброса значений их ресурсов не найдены");
                }
            }

        /// <summary>
        /// Осуществляет сброс значений со значениями по умолчанию в ресурсах из дочерних коллекций текущей
        /// коллекции по указанному относительному пути.
        /// </summary>
        /// <param name="id">Относительный путь для поиска дочерних коллекций.</param>
        /// <returns><c>True</c> если сброс прошёл успешно.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool TryResetCollection(string id)
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();
            checkCollectionEmpty(id);

            bool result = collectionDoSmth(id, (ResourceCollection collection, Identifier key) =>
                {
                ResourceCollection wrap = collection.Parent;

                if (wrap.isCollectionReadOnly())
                    {
                    // ошибка не генерируется
                    return false;
                    }

                if (canApplyCollectionAction(collection, reserveReadOnly))
                    {
                    collection.ignoreReadOnlyCommandFlag = false;
                    ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(key.Name, collection);
                    wrap.OnResourceCollectionResetting(e);

                    if (e.Cancel)
                        {
                        return false;
                        }

                    // Opens the child's gate for its Reset, which resets only the child's own
                    // resources, not its children.
                    collection.ignoreReadOnlyCommandFlag = true;
                    collection.Reset();
                    wrap.OnResourceCollectionResetted(new ResourceCollectionEventArgs(key.Name, collection));
                    return true;
                    }

                return false;
                });

            successFlag = true;
            return result;
            }

        /// <summary>
        /// Сброса значений дочерних коллекций в значения по умолчанию кроме флагов.
        /// </summary>
        public void ResetCollections()
            {
            CheckDisposed();
            successFlag = false;
            bool ignoreInnerReadOnlyCommandFlag = this.ignoreInnerReadOnlyCommandFlag;
            this.ignoreInnerReadOnlyCommandFlag = false;
            checkCollectionReadOnly();
            CancelEventArgs e = new CancelEventArgs();
            OnResettingCollections(e);

            if (e.Cancel)
                {
                return;
                }

            foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                {
                if (canApplyCollectionAction(kvp.Value, ignoreInnerReadOnlyCommandFlag))
                    {
                    // Each allowed child has its gate opened for one check and receives the saved
                    // inner override. It then resets its whole subtree through ResetAll.
                    kvp.Value.ignoreReadOnlyCommandFlag = true;
                    kvp.Value.ignoreInnerReadOnlyCommandFlag = ignoreInnerReadOnlyCommandFlag;
                    kvp.Value.ResetAll();
                    }
                }

            successFlag = true;
            OnResettedCollections(new EventArgs());
            }
        #endregion
        #region common funcs

        /// <summary>
        /// Сброса значений ресурсов и ресурсов дочерних коллекций в значения по умолчанию кроме флагов собственно
        /// этих коллекций.
        /// </summary>
        public void ResetAll()
            {
            // Reset consumes the ignore flags. They are restored so that ResetCollections sees the
            // flags the caller set.
            bool reserveReadOnly = ignoreReadOnlyCommandFlag;
            bool ReserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            this.Reset();
            ignoreReadOnlyCommandFlag = reserveReadOnly;
            ignoreInnerReadOnlyCommandFlag = ReserveReadOnly;
            ResetCollections();
            }

        /// <summary>
        /// Сбрасывает все флаги и копии переключателей игнорирования команд чтения-записи и скрытности
        /// коллекций ресурсов.
        /// </summary>
        /// <remarks>Не влияет на поведение собственно флагов скрытности и чтения-записи.</remarks>
        public void ResetFlags()
            {
            CheckDisposed();

            // Clearing a set flag raises its change event; a flag that is already clear raises
            // nothing.
            if (hiddenFlag)
                {
                hiddenFlag = false;
                OnHiddenFlagChanged(new EventArgs());
                }

            if (readOnlyFlag)
                {
                readOnlyFlag = false;
                OnReadOnlyFlagChanged(new EventArgs());
                }

            ResetCommandFlags();
            }

        /// <summary>
        /// Сбрасывает все переключатели игнорирования команд чтения-записи и скрытности коллекций ресурсов.
        /// </summary>
        /// <remarks>Не влияет на поведение собственно флагов скрытности и чтения-записи.</remarks>
        public void ResetCommandFlags()
            {
            CheckDisposed();
            ignoreInnerHiddenCommandFlag = false;
            ignoreReadOnlyCommandFlag = false;
            }

        /// <summary>
        /// Проводит администрирование ресурсов в рамках текущей коллекции по указанному относительному пути, 
        /// которое выполняет метод-делегат <c>Action</c>.
        /// </summary>
        /// <param name="id">Относительный путь для поиска ресурсов.</param>
        /// <param name="action">Методы-делегаты, которые возвращают <c>true</c> в случае работы с элементом.
        /// </param>
        /// <returns><c>True</c> если работа шла с элементами <c>Resource</c> найдёной коллекции и если метод
        /// <paramref name="action"/> возвращал <c>true</c> хотя бы раз. В случае возврата <c>false</c> свойством
        /// провайдера <paramref name="action"/> и всеми провайдерами этой же операции далее по дереву не обрабатывались.
        /// </returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool ResourceDoWork(string id, ResourceAction action)
            {
            CheckDisposed();
            successFlag = false;
            bool ignoreInnerReadOnlyCommandFlag = this.ignoreInnerReadOnlyCommandFlag;
            this.ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();

            if (action == null)
                {
                throw new ArgumentNullException("action");
                }

            checkResourceEmpty(id);

            bool result = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                {
                // The resource's own flag is remembered and put back after the action, so the
                // action can write to it only for the duration of this call.
                bool wrap = resource.IgnoreReadOnlyCommandFlag;

                if (!wrap)
                    {
                    if (canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
                        {
                        resource.IgnoreReadOnlyCommandFlag = true;
                        }
                    }

                // Whatever action returns is not used; every matched resource counts as handled.
                action(resource, collection, key);
                resource.IgnoreReadOnlyCommandFlag = wrap;
                return true;
                });

            successFlag = true;
            return result;
            }

        /// <summary>
        /// Проводит администрирование дочерних коллекций в рамках текущей коллекции по указанному относительному пути,
        /// которое выполняет метод-делегат <c>Action</c>.
        /// </summary>
        /// <param name="id">Относительный путь для поиска дочерних коллекций.</param>
        /// <param name="action">Методы-делегаты, которые возвращают <c>true</c> в случае работы
        /// с элементом.</param>
        /// <returns><c>True</c> если работа шла с элементами <c>Resource</c> найдёной коллекции и если метод
        /// <paramref name="action"/> возвращал <c>true</c> хотя бы раз. В случае возврата <c>false</c>
        /// свойством провайдера <paramref name="action"/> и всеми провайдерами этой же операции далее по дереву
        /// не обрабатывались.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool CollectionDoWork(string id, ResourceCollectionAction action)
            {
            CheckDisposed();
            successFlag = false;
            bool ignoreInnerReadOnlyCommandFlag = this.ignoreInnerReadOnlyCommandFlag;
            this.ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();

            if (action == null)
                {
                throw new ArgumentNullException("action");
                }

            checkCollectionEmpty(id);

            bool result = collectionDoSmth(id, (ResourceCollection collection, Identifier key) =>
                {
                // Same as ResourceDoWork: the child's own gate flag is restored after the action.
                bool wrap = collection.ignoreReadOnlyCommandFlag;

                if (!wrap)
                    {
                    if (canApplyCollectionAction(collection, ignoreInnerReadOnlyCommandFlag))
                        {
                        collection.ignoreReadOnlyCommandFlag = true;
                        }
                    }

                action(collection, key);
                collection.ignoreReadOnlyCommandFlag = wrap;
                return true;
                });

            successFlag = true;
            return result;
            }

        /// <summary>
        /// Обновляет свойства <c>CustomProvider</c> ресурсов текущей и дочерних коллекций.
        /// </summary>
        public void UpdateCustomProvider()
            {
            update(true, false);
            }

		/// <summary>
        /// Обновляет свойства <c>BehaviourProvider</c> ресурсов текущей и дочерней коллекции.
        /// </summary>
        public void UpdateResourceBehaviour()
            {
            update(false, true);
            }

        /// <summary>
        /// Обновляет свойства <c>CustomProvider</c> и <c>BehaviourProvider</c> ресурсов текущей и дочерней коллекции.
        /// </summary>
        public void UpdateResources()
            {
            update(true, true);
            }

        /// <summary>
        /// Использует только индивидуальный провайдер элементов <c>Resource</c> для текущей коллекции ресурсов.
        /// </summary>
        /// <param name="copyEvents"><c>true</c> если будут клонированы обработчики события родительского
        /// <c>CustomResourceProvider</c>. <c>false</c> если с помощью конструктора будет создан новый объект.</param>
        public void UseIndividualCustomProvider(bool copyEvents)
            {
            CheckDisposed();
            successFlag = false;
            CustomResourceProvider reserve = CustomProvider;

            if (reserve != null)
                {
                if (copyEvents)
                    {
                    // copyEvents selects Clone, which keeps the handlers, instead of the copy
                    // constructor. The CustomProvider setter then stores its own Clone of the
                    // object passed.
                    CustomProvider = (CustomResourceProvider)reserve.Clone();
                    }
                else
                    {
                    CustomProvider = new CustomResourceProvider(reserve);
                    }
                }
            else
                {
                CustomProvider = new CustomResourceProvider();
                }

            successFlag = true;
            }

        /// <summary>
        /// Использует только индивидуальный провайдер элементов <c>Resource</c> для текущей коллекции ресурсов.
        /// Программно не генерируются родительские события провайдера <c>CustomResourceProvider</c> - только новые
        /// события <c>CustomResourceProvider</c>.
        /// </summary>
        public void UseIndividualCustomProvider()
            {
            UseIndividualCustomProvider(false);
            }

        /// <summary>
        /// Использует только индивидуальный провайдер поведения <c>Resource</c>
        /// для текущей коллекции ресурсов.
        /// </summary>
        /// <param name="copyEvents"><c>true</c> если будут клонированы обработчики события родительского
        /// <c>ResourceBehaviourProvider</c>. <c>false</c> если с помощью конструктора будет создан новый объект.</param>
        public void UseIndividualBehaviourProvider(bool copyEvents)
            {
            CheckDisposed();
            successFlag = false;
            ResourceBehaviourProvider reserve = BehaviourProvider;

            if (reserve != null)
                {
                if (copyEvents)
                    {
                    BehaviourProvider = (ResourceBehaviourProvider)reserve.Clone();
                    }
                else
                    {
                    BehaviourProvider = new ResourceBehaviourProvider(reserve);
                    }
                }
            else
                {
                BehaviourProvider = new ResourceBehaviourProvider();
                }

            successFlag = true;
            }

        /// <summary>
        /// Использует только индивидуальный провайдер поведения <c>Resource</c>
        /// для текущей коллекции ресурсов.
        /// Программно не генерируются родительские события провайдера <c>ResourceBehaviourProvider</c>
        /// - только новые события <c>ResourceBehaviourProvider</c>.
        /// </summary>
        public void UseIndividualBehaviourProvider()
            {
            UseIndividualBehaviourProvider(false);
            }

        /// <summary>
        /// Устанавливает использование родительских провайдеров при невозможности самостоятельного задания
        /// для объекта <c>ResourceCollection</c> свойств провайдеров <c>CustomProvider</c> и
        /// <c>BehaviourProvider</c>. Действует только если есть родитель, иначе устанавливается собственный
        /// объекты провайдеров.
        /// </summary>
        public void UseParentCustomProvider()
            {
            CheckDisposed();
            successFlag = false;

            // A root has no parent provider to fall back to, so nothing is changed.
            if (parent != null)
                {
                CustomProvider = null;
                }

            successFlag = true;
            }

        /// <summary>
        /// Устанавливает использование родительских провайдеров при невозможности самостоятельного задания
        /// для объекта <c>ResourceCollection</c> свойств провайдеров <c>CustomProvider</c> и
        /// <c>BehaviourProvider</c>. Действует только если есть родитель, иначе устанавливается собственный
        /// объекты провайдеров.
        /// </summary>
        public void UseParentBehaviourProvider()
            {
            CheckDisposed();
            successFlag = false;

            if (parent != null)
                {
                BehaviourProvider = null;
                }

            successFlag = true;
            }

        /// <summary>
        /// Определяет имя свойства для указанного в <c>id</c> ресурса.
        /// </summary>
        /// <param name="id">Идентификатор или относительный путь, что включает идентификатор
        /// последнего ресурса при отсутствии идентификаторов последних имён коллекций ресурсов.</param>
        /// <returns>Полное имя ресурса.</returns>
        public string GetFullPath(string id)
            {
            CheckDisposed();
            successFlag = false;
            ResourceTools.ValidateIdentifierPath(id);
            ResourceCollection collection;
            Resource res = getResource(id, out collection);
            string name;

            if (res == null)
                {
                // могут указывать только коллекцию
                collection = getLastCollection(id, out name);

                if (collection == null)
                {
                    throw new ResourceCollectionException(this, ResourceCollectionExceptionType.InvalidResourceId, "Попытка получить полный путь ресурса по несуществующему идентификатору или пути");
                    }

                // ".", ".." and "/" are returned as they are instead of being expanded into a
                // path.
                if (!ResourceTools.IdentifierIsValid(name))
                {
                    return name;
                    }

                string result = collection.getFullPath(name);
                return result;
                }

            string rResult = collection.getFullPath(ResourceTools.GetIdentifierPathEnding(id));
            successFlag = true;
            return rResult;
            }
        #endregion
        #region HasUnknownCustomInfo

        /// <summary>
        /// Проверяет содержат ли ресурсы текущей и, при необходимости, дочерних коллекций свойства <c>CustomData</c>.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если игнорировать ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.</param>
        /// <param name="includeSubCollections"><c>True</c> также будет проверять дочерние коллекции текущей
        /// коллекции, а не только ресурсы.</param>
        /// <returns><c>True</c> если найден хотя бы один подходящий ресурс.</returns>
        public bool HasUnknownCustomInfo(bool emptyOnly, bool includeSubCollections)
            {
            CheckDisposed();
            successFlag = false;

            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (kvp.Value.HasUnknownCustomInfo(emptyOnly))
                    {
                    successFlag = true;
                    return true;
                    }
                }

            if (includeSubCollections)
                {
                // Each child is searched with its own resources and, recursively, its own
                // children.
                foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                    {
                    if (kvp.Value.HasUnknownCustomInfo(emptyOnly, includeSubCollections))
                        {
                        successFlag = true;
                        return true;
                        }
                    }
                }

            successFlag = true;
            return false;
            }

        /// <summary>
        /// Проверяет, содержат ли ресурсы текущей коллекции свойства <c>CustomData</c>.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если игнорировать ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.</param>
        /// <returns><c>True</c> если найден хотя бы один подходящий ресурс.</returns>
        public bool HasUnknownCustomInfo(bool emptyOnly)
            {
            return HasUnknownCustomInfo(emptyOnly, false);
            }

        /// <summary>
        /// Проверяет содержат ли ресурсы свойства <c>CustomData</c>.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если игнорировать ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.
        /// </param>
        /// <param name="id">Путь к ресурсам для проверки или маска идентификатора.</param>
        /// <returns><c>True</c> если найден хотя бы один подходящий ресурс.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool HasUnknownCustomInfo(bool emptyOnly, string id)
            {
            CheckDisposed();
            successFlag = false;
            useIgnoreHidden();
            checkResourceEmpty(id);

            bool result = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                {
                return resource.HasUnknownCustomInfo(emptyOnly);
                });

            successFlag = true;
            return result;
            }
        #endregion
        #region RemoveUnknownCustomInfo

        /// <summary>
        /// Удаляет ресурсы содержащие  <c>CustomData</c> в текущей коллекции (а также дочерних, при включённом
        /// вспомогательном параметре) с учётом ограничения <c>ReadOnlyFlag</c>.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если удалять ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.</param>
        /// <param name="includeSubCollections"><c>True</c> также будет учитывать дочерние коллекции текущей
        /// коллекции, а не только ресурсы.</param>
        /// <returns><c>True</c> если найден и удалён хотя бы один подходящий ресурс текущей
        /// или дочерних коллекций.</returns>
        public bool RemoveUnknownCustomInfo(bool emptyOnly, bool includeSubCollections)
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;

            // A read-only collection returns false without an exception, and its ignore flag is
            // consumed by the check.
            if (isCollectionReadOnly())
                {
                return false;
                }

            // Keys are gathered first and removed afterwards. Removing during the enumeration
            // would make the enumerator throw.
            List<Identifier> lreserve = new List<Identifier>();

            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (canApplyResourceAction(kvp.Value, reserveReadOnly))
                    {
                    kvp.Value.IgnoreReadOnlyCommandFlag = false;

                    if (kvp.Value.HasUnknownCustomInfo(emptyOnly))
                        {
                        lreserve.Add(kvp.Key);
                        }
                    }
                }

            bool reserve = (lreserve.Count > 0);

            foreach (Identifier r in lreserve)
                {
                removeResource(r, resources[r]);
                }

            if (includeSubCollections)
                {
                foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                    {
                    // The child's public method copies and clears this field on entry, so the
                    // saved override is handed over through it.
                    kvp.Value.ignoreInnerReadOnlyCommandFlag = reserveReadOnly;
                    bool res = kvp.Value.RemoveUnknownCustomInfo(emptyOnly, includeSubCollections);
                    reserve = reserve ? true : res;
                    }
                }

            successFlag = true;
            return reserve;
            }

        /// <summary>
        /// Удаляет ресурсы содержащие  <c>CustomData</c> в текущей коллекции, учитывая ограничения
        /// <c>IgnoreReadOnlyCommandFlag</c> и <c>ReadOnlyFlag</c>.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если удалять ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.</param>
        /// <returns><c>True</c> если найден и удалён хотя бы один подходящий ресурс текущей коллекции.</returns>
        public bool RemoveUnknownCustomInfo(bool emptyOnly)
            {
            return RemoveUnknownCustomInfo(emptyOnly, false);
            }

        /// <summary>
        /// Удаляет ресурсы содержащие  <c>CustomData</c> в текущей или дочерних коллекцих,
        /// учитывающие ограничения.
        /// </summary>
        /// <param name="emptyOnly"><c>True</c> если удалять ресурсы, в значениях которых
        /// сохраняется пустая внутренняя информация <c>CustomData</c>.<c>False</c> если значения не важны.
        /// </param>
        /// <param name="id">Путь к ресурсу или маска идентификатора.</param>
        /// <returns><c>True</c> если найден и удалён хотя бы один подходящий ресурс текущей
        /// или дочерних коллекций, а так же если  <c>IgnoreReadOnlyCommandFlag = true</c> то это ненужно.
        /// </returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public bool RemoveUnknownCustomInfo(bool emptyOnly, string id)
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            useIgnoreHidden();
            checkResourceEmpty(id);

            bool result = resourceDoSmth(id, (Resource resource, ResourceCollection collection, Identifier key) =>
                {
                if (collection.isCollectionReadOnly())
                    {
                    return false;
                    }

                if (canApplyResourceAction(resource, reserveReadOnly))
                    {
                    resource.IgnoreReadOnlyCommandFlag = false;

                    if (resource.HasUnknownCustomInfo(emptyOnly))
                        {
                        return collection.removeResource(key, resource);
                        }
                    }

                return false;
                });

            successFlag = true;
            return result;
            }
        #endregion
        #region is unique

        /// <summary>
        /// Проверка уникальности указанного ресурса в рамках текущей коллекции ресурсов.
        /// </summary>
        /// <param name="resource">Проверяемый ресурс.</param>
        /// <returns><c>true</c> если найден ресурс.</returns>
        public bool IsUnique(Resource resource)
            {
            CheckDisposed();
            successFlag = false;

            if (resource == null)
                {
                throw new ArgumentNullException("resource");
                }

            // Checks only this subtree. Use the seekFromRoot overload to check the whole tree.
            bool result = isUniqueResource(resource);
            successFlag = true;
            return result;
            }

        /// <summary>
        /// Проверка уникальности указанного ресурса в рамках текущей коллекции ресурсов.
        /// </summary>
        /// <param name="resource">Проверяемый ресурс.</param>
        /// <param name="seekFromRoot"><c>true</c> ведётся поиск, начиная с корневой коллекции.
        /// <c>false</c> проверка ведётся с текущей.</param>
        /// <returns><c>true</c> если найден ресурс.</returns>
        public bool IsUnique(Resource resource, bool seekFromRoot)
            {
            CheckDisposed();
            successFlag = false;

            if (resource == null)
                {
                throw new ArgumentNullException("resource");
                }

            bool result = isUniqueResource(resource, seekFromRoot);
            successFlag = true;
            return result;
            }

        /// <summary>
        /// Проверка уникальности указанного ресурса в рамках текущей коллекции ресурсов.
        /// </summary>
        /// <param name="collection">Проверяемая коллекция ресурсов.</param>
        /// <returns><c>true</c> если найден ресурс.</returns>
        public bool IsUniqueCollection(ResourceCollection collection)
            {
            CheckDisposed();
            successFlag = false;

            if (collection == null)
                {
                throw new ArgumentNullException("collection");
                }

            bool result = isUniqueCollection(collection);
            successFlag = true;
            return result;
            }

        /// <summary>
        /// Проверка уникальности указанного ресурса в рамках текущей коллекции ресурсов.
        /// </summary>
        /// <param name="collection">Проверяемая коллекция ресурсов.</param>
        /// <param name="seekFromRoot"><c>true</c> ведётся поиск, начиная с корневой коллекции.
        /// <c>false</c> проверка ведётся с текущей.</param>
        /// <returns><c>true</c> если найден ресурс.</returns>
        public bool IsUniqueCollection(ResourceCollection collection, bool seekFromRoot)
            {
            CheckDisposed();
            successFlag = false;

            if (collection == null)
                {
                throw new ArgumentNullException("collection");
                }

            bool result = isUniqueCollection(collection, seekFromRoot);
            successFlag = true;
            return result;
            }
        #endregion
        #region interface ISL
        /// <summary>
        /// Сохраняет текущую коллекцию ресурсов и всех её дочерних коллекций в стринг для хранения данных.
        /// </summary>
        /// <param name="stream">Для сохранения объектов.</param>
        public void Save(Stream stream)
            {
            CheckDisposed();
            successFlag = false;

            if (stream == null)
                {
                throw new ArgumentNullException("stream");
                }

            // The writer is not disposed, so the caller's stream stays open.
            Save(new BinaryWriter(stream));
            successFlag = true;
            }

        /// <summary>
        /// Загружает коллекцию ресурсов и всех её дочерних коллекций из стринга для хранения данных.
        /// </summary>
        /// <param name="stream">Для загрузки объектов.</param>
        public void Load(Stream stream)
            {
            CheckDisposed();
            successFlag = false;

            if (stream == null)
                {
                throw new ArgumentNullException("stream");
                }

            // The reader is not disposed, so the caller's stream stays open.
            Load(new BinaryReader(stream));
            successFlag = true;
            }
        #endregion
        #region reverse info

        /// <summary>
        /// Возвращает имя поиском в коллекции по экземпляру элемента <c>Resource</c>.
        /// </summary>
        public string GetName(Resource resource)
            {
            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (kvp.Value == resource)
                    {
                    return kvp.Key.Name;
                    }
                }

            return null;
            }

        /// <summary>
        /// Возвращает имя поиском идентификатора, установленного в самом ресурсе.
        /// </summary>
        /// <param name="innerName">Идентификатор из <c>Resource.Name</c></param>
        /// <remarks>Устанавливается в конструкторе или при операции добавления ресурса.</remarks>
        public string GetName(string innerName)
            {
            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (kvp.Value.Name.Equals(innerName))
                    {
                    return kvp.Key.Name;
                    }
                }

            return null;
            }

        /// <summary>
        /// Возвращает имя дочерней коллекции <c>ResourceCollection</c> поиском по экземпляру.
        /// В приложениях используется на основании того, что есть целостная структура <c>ResourceCollection</c>
        /// и все родительские объекты целостны и, вообще говоря, не разрушаются, так как нет функций тому, а если
        /// и есть, то их не следует использовать или следует учитывать к чему это ведёт.
        /// </summary>
        public string GetCollectionName(ResourceCollection collection)
            {
            // Compared by reference. Returns null when this instance is not a direct child.
            foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                {
                if (kvp.Value == collection)
                    {
                    return kvp.Key.Name;
                    }
                }

            return null;
            }

        /// <summary>
        /// Возвращает имя дочерней коллекции <c>ResourceCollection</c> поиском идентификатора,
        /// установленного в самой коллекции.
        /// </summary>
        /// <param name="innerName">Идентификатор из <c>ResourceCollection.Name</c></param>
        /// <remarks>Устанавливается в конструкторе или при операции добавления ресурса.</remarks>
        public string GetCollectionName(string innerName)
            {
            foreach (KeyValuePair<Identifier, ResourceCollection> dd in collections)
                {
                if (dd.Value.Name.Equals(innerName))
                    {
                    return dd.Key.Name;
                    }
                }

            return null;
            }
        #endregion

        #region manual manage

        /// <summary>
        /// Перечисление экземпляров типа <c>Resource</c>, находящихся в текущей коллекции ресурсов.
        /// </summary>
        /// <returns>Перечислитель из стуктур <c>KeyValuePair&lt;Identifier, Resource&gt;</c>.</returns>
        public Dictionary<Identifier, Resource>.Enumerator GetResourcesEnumerator()
            {
            CheckDisposed();
            return resources.GetEnumerator();
            }

        /// <summary>
        /// Перечисление экземпляров типа <c>ResourceCollection</c>, находящихся в текущей коллекции ресурсов.
        /// </summary>
        /// <returns>Перечислитель из стуктур <c>KeyValuePair&lt;Identifier, ResourceCollection&gt;</c>.</returns>
        public Dictionary<Identifier, ResourceCollection>.Enumerator GetCollectionsEnumerator()
            {
            CheckDisposed();
            return collections.GetEnumerator();
            }
        #endregion

        #region Get unique names

        /// <summary>
        /// Возвращает уникальный идентификатор ресурса или требуемой дочерней коллекции для указанного в параметрах
        /// идентификатора или пути на основе шаблона.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или дочерней коллекции для которого проверяется уникальность
        /// или относительный путь. Учитывается последняя часть пути на конце случае идентификатора действует по
        /// умолчанию.</param>
        /// <param name="firstNumber">Первый числовой индекс, с которого начинается поиск.</param>
        /// <param name="format">Формат нового имени уникального идентификатора при поиске свободного.
        /// Используются два обязательных указателя: первый - <c>{0}</c> - идентификатор, для которого
        /// проверяется уникальность; второй - <c>{1}</c> первый числовой индекс.</param>
        /// <returns>Полный относительный путь если был задан, или сам уникальный идентификатор при его отсутствии
        /// в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueName(string id, int firstNumber, string format)
            {
            CheckDisposed();
            successFlag = false;
            checkResourceEmpty(id);
            ResourceTools.ValidateIdentifierPath(id);
            string name = ResourceTools.GetIdentifierPathEnding(id);
            // A collection missing on the path means the name is unused there, so it is returned
            // unchanged.
            ResourceCollection collection = getCollectionForUnique(id);
            string unique;

            if (collection == null)
                {
                unique = name;
                }
            else
                {
                unique = getUniqueName(name, firstNumber, format, collection.resources);
                }

            string front = ResourceTools.GetIdentifierPathBeginning(id);

            if (front.Length > 0)
                {
                unique = front + "/" + unique;
                }

            // The formatted name must still be a valid identifier path; otherwise this call throws
            // instead of returning it.
            ResourceTools.ValidateIdentifierPath(unique);
            successFlag = true;
            return unique;
            }

        /// <summary>
        /// Возвращает уникальный неиспользуемый идентификатор ресурса или требуемой дочерней коллекции
        /// для указанного в параметрах идентификатора или пути с помощью параметров по умолчанию.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или дочерней коллекции для которого проверяется уникальность
        /// или относительный путь. Учитывается последняя часть пути на конце случае идентификатора действует по
        /// умолчанию.</param>
        /// <param name="firstNumber">Первый числовой индекс, с которого начинается поиск.</param>
        /// <returns>Полный относительный путь если был задан, или сам уникальный идентификатор при его отсутствии
        /// в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueName(string id, int firstNumber)
            {
            return GetUniqueName(id, firstNumber, UniqueNamesFormat);
            }

        /// <summary>
        /// Возвращает уникальный неиспользуемый идентификатор ресурса или требуемой дочерней коллекции
        /// для указанного в параметрах идентификатора или пути с помощью параметров по умолчанию.
        /// </summary>
        /// <param name="id">Идентификатор ресурса или дочерней коллекции для которого проверяется уникальность
        /// или относительный путь. Учитывается последняя часть пути на конце случае идентификатора действует по
        /// умолчанию.</param>
        /// <returns>Полный относительный путь если был задан, или сам уникальный идентификатор при его отсутствии
        /// в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueName(string id)
            {
            return GetUniqueName(id, UniqueNamesFirstNumber, UniqueNamesFormat);
            }

        ///<summary>
        /// Возвращает уникальный идентификатор дочерней коллекции <c>ResourceCollection</c> для указанного в
        /// параметрах идентификатора или пути на основе шаблона.
        /// </summary>
        /// <param name="id">Идентификатор дочерней коллекции или относительный путь, что включает имя последнего
        /// идентификатора. Учитывается последняя часть пути на конце случае идентификатора действует по умолчанию.
        /// </param>
        /// <param name="firstNumber">Первый числовой индекс, с которого начинается поиск.</param>
        /// <param name="format">Формат нового имени уникального идентификатора при поиске свободного.
        /// Используются два обязательных указателя: первый - <c>{0}</c> - идентификатор, для которого
        /// проверяется уникальность; второй - <c>{1}</c> первый числовой индекс.</param>
        /// <returns>Полный путь если был задан, или сам идентификатор при его отсутствии в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueCollectionName(string id, int firstNumber, string format)
            {
            CheckDisposed();
            successFlag = false;
            checkResourceEmpty(id);
            ResourceTools.ValidateIdentifierPath(id); 
            string reserve = ResourceTools.GetIdentifierPathEnding(id);
            ResourceCollection collection = getCollectionForUnique(id);
            string unique;

            if (collection == null)
                {
                unique = reserve;
                }
            else
                {
                unique = getUniqueName(reserve, firstNumber, format, collection.collections);
                }

            string front = ResourceTools.GetIdentifierPathBeginning(id);

            if (front.Length > 0)
                {
                unique = front + "/" + unique;
                }

            ResourceTools.ValidateIdentifierPath(unique);
            successFlag = true;
            return unique;
            }

        /// <summary>
        /// Возвращает уникальный неиспользуемый идентификатор дочерней коллекции <c>ResourceCollection</c>
        /// для указанного в параметрах идентификатора или пути на основе шаблона с помощью параметров по умолчанию.
        /// </summary>
        /// <param name="id">Идентификатор дочерней коллекции или относительный путь, что включает имя последнего
        /// идентификатора. Учитывается последняя часть пути на конце случае идентификатора действует по умолчанию.
        /// </param>
        /// <param name="firstNumber">Первый числовой индекс, с которого начинается поиск.</param>
        /// <returns>Полный путь если был задан, или сам идентификатор при его отсутствии в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueCollectionName(string id, int firstNumber)
            {
            return GetUniqueCollectionName(id, firstNumber, UniqueNamesFormat);
            }

        /// <summary>
        /// Возвращает уникальный неиспользуемый идентификатор дочерней коллекции <c>ResourceCollection</c>
        /// для указанного в параметрах идентификатора или пути на основе шаблона с помощью параметров по умолчанию.
        /// </summary>
        /// <param name="id">Идентификатор дочерней коллекции или относительный путь, что включает имя последнего
        /// идентификатора. Учитывается последняя часть пути на конце случае идентификатора действует по умолчанию.
        /// </param>
        /// <returns>Полный путь если был задан, или сам идентификатор при его отсутствии в начале пути.</returns>
        /// <remarks>Учитывает сброс <c>IgnoreInnerHiddenCommandFlag</c>, но не сбрасывает флаги скрытности.</remarks>
        public string GetUniqueCollectionName(string id)
            {
            return GetUniqueCollectionName(id, UniqueNamesFirstNumber, UniqueNamesFormat);
            }
        #endregion

        #region base

        /// <summary>
        /// Возвращает количество ресурсов текущей коллекции ресурсов как строку.
        /// </summary>
        /// <returns>Строка, включающая количество ресурсов и дочерних коллекций.</returns>
        public override string ToString()
            {
            CheckDisposed();
            string name = "";

            if (this.name != null)
                {
                name = "Name=\"" + Name + "\" ";
                }

            return "ResourceCollection: " + name +
                "ResourceCount=" + ResourceCount.ToString() + " CollectionCount=" + CollectionCount.ToString();
            }

        /// <summary>
        /// Сравнивает объекты, во переопределённом способе, без учёта хэш-кода (<c>ValueEquals</c>).
        /// </summary>
        /// <param name="obj">Объект для сравнения.</param>
        /// <returns><c>True</c> если объекты равны, <c>false</c> в остальных случаях, в том числе,
        /// если объект пустой или несовместимый.</returns>
        public override bool Equals(object obj)
            {
            return GetEquals(obj, false);
            }

        /// <summary>
        /// Генерирует хэш-код объекта по имени коллекции, поэтому равные коллекции имеют равный хэш-код.
        /// </summary>
        /// <returns>32-битное целое, которое можно использовать для хеширования в алгоритмах операций с
        /// целочисленными хэшами флагами.</returns>
        public override int GetHashCode()
            {
            CheckDisposed();
            return name.GetHashCode();
            }


        /// <summary>
        /// Сравнивает объекты, но только без учёта флагов.
        /// </summary>
        /// <returns><c>True</c> если объекты равны, <c>false</c> в остальных случаях, в том числе,
        /// если объект пустой или несовместимый.</returns>
        public bool ValueEquals(IValueComparable obj)
            {
            return GetEquals(obj, true);
            }
            
        #region interface ILR

        /// <summary>
        /// Сохраняет текущую коллекцию ресурсов и всех её дочерних коллекций в поток для хранения данных.
        /// </summary>
        /// <param name="writer">Для сохранения объектов.</param>
        public void Save(BinaryWriter writer)
            {
            CheckDisposed();
            successFlag = false;

            if (writer == null)
                {
                throw new ArgumentNullException("writer");
                }

            // Saving, the cancellable event, is raised only on the collection Save is called on. A
            // child receives its own Saving when the parent writes it through this same method.
            SaveCancelEventArgs e = new SaveCancelEventArgs(writer);
            OnSaving(e);

            if (e.Cancel)
                {
                return;
                }

            save(writer);
            successFlag = true;
            OnSaved(new SaveEventArgs(writer));
            }

        /// <summary>
        /// Загружает коллекцию ресурсов и всех её дочерних коллекций из потока для хранения данных.
        /// </summary>
        /// <param name="reader">Для загрузки объектов.</param>
        public void Load(BinaryReader reader)
            {
            CheckDisposed();
            successFlag = false;

            if (reader == null)
                {
                throw new ArgumentNullException("reader");
                }

            // A read-only collection can be reloaded only when IgnoreReadOnlyCommandFlag has been
            // set just before.
            checkCollectionReadOnly();
            LoadCancelEventArgs e = new LoadCancelEventArgs(reader);
            OnLoading(e);

            if (e.Cancel)
                {
                return;
                }

            load(reader);
            successFlag = true;
            OnLoaded(new LoadEventArgs(reader));
            }
        #endregion

        #region interface RD

        /// <summary>
        /// Осуществляет сброс всех элементов <c>Resource</c> текущей коллекции (но не
        /// дочерних) в значении по умолчанию.
        /// </summary>
        public void Reset()
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            checkCollectionReadOnly();
            CancelEventArgs e = new CancelEventArgs();
            OnResetting(e);

            if (e.Cancel)
                {
                return;
                }

            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                if (canApplyResourceAction(kvp.Value, reserveReadOnly))
                    {
                    // The resource's own gate is opened for this one reset after the collection
                    // has allowed it.
                    kvp.Value.IgnoreReadOnlyCommandFlag = true;
                    kvp.Value.Reset();
                    }
                }

            successFlag = true;
            OnResetted(new EventArgs());
            }

        /// <summary>
        /// Осуществляет очистку всех внутренних элементов <c>Resource</c> либо только
        /// вложенных в текущую коллекцию (но не дочерних).
        /// </summary>
        /// <returns><c>True</c> если была проведена хоть одна успешная операция очистки.</returns>
        public bool Clear()
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            checkCollectionReadOnly();

            // An empty collection returns false without raising Clearing or Cleared.
            if (resources.Count == 0)
                {
                return false;
                }

            CancelEventArgs e = new CancelEventArgs();
            OnClearing(e);

            if (e.Cancel)
                {
                return false;
                }

            bool result = false;

            // With the inner override every resource is disposed and removed, regardless of its
            // own read-only state.
            if (reserveReadOnly)
                {
                foreach (Resource r in resources.Values)
                    {
                    r.Dispose();
                    }

                resources.Clear();
                result = true;
                }
            else
                {
                List<Identifier> lreserve = new List<Identifier>();

                foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                    {
                    if (canApplyResourceAction(kvp.Value, reserveReadOnly))
                        {
                        kvp.Value.IgnoreReadOnlyCommandFlag = false;
                        lreserve.Add(kvp.Key);
                        }
                    }

                foreach (Identifier r in lreserve)
                    {
                    resources.Remove(r);
                    }

                result = (lreserve.Count > 0);
                }

            successFlag = true;
            OnCleared(new EventArgs());
            return result;
            }

        /// <summary>
        /// Осуществляет очистку дочерних коллекций текущей коллекции ресурсов.
        /// </summary>
        /// <returns><c>True</c> если была проведена хоть одна успешная операция очистки дочерних коллекций.
        /// </returns>
        public bool ClearCollections()
            {
            CheckDisposed();
            successFlag = false;
            bool reserveReadOnly = ignoreInnerReadOnlyCommandFlag;
            ignoreInnerReadOnlyCommandFlag = false;
            checkCollectionReadOnly();

            // With no children, false is returned without raising the clearing events.
            if (collections.Count == 0)
                {
                return false;
                }

            CancelEventArgs e = new CancelEventArgs();
            OnClearingCollections(e);

            if (e.Cancel)
                {
                return false;
                }

            bool result = false;

            if (reserveReadOnly)
                {
                foreach (ResourceCollection r in collections.Values)
                    {
                    r.Dispose();
                    }

                collections.Clear();
                result = true;
                }
            else
                {
                List<Identifier> lreserve = new List<Identifier>();

                foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                    {
                    if (canApplyCollectionAction(kvp.Value, reserveReadOnly))
                        {
                        kvp.Value.IgnoreReadOnlyCommandFlag = false;
                        lreserve.Add(kvp.Key);
                        }
                    }

                foreach (Identifier r in lreserve)
                    {
                    collections.Remove(r);
                    }

                result = (lreserve.Count > 0);
                }

            successFlag = true;
            OnClearedCollections(new EventArgs());
            return result;
            }
        #endregion

        #region ICR

        /// <summary>
        /// Осуществляет глубокое клонирование всей иерархии <c>ResourceCollection</c> (объект созданный двойным
        /// клонированием). При этом элемент ресурса <c>Resource</c> клонируется, но не пересоздаётся.
        /// Создаёт независимую от прежней идентичную иерархию, сверхлёгкую в плане производительности на обработку.
        /// </summary>
        public object DeepClone()
            {
            successFlag = false;
            // Clone shares the same resources and children. Each entry is then replaced by a deep
            // clone, so the result shares no items with the source.
            ResourceCollection result = (ResourceCollection)this.Clone();

            if (result == null)
                {
                return null;
                }

            foreach (KeyValuePair<Identifier, Resource> kvp in resources)
                {
                result.resources[kvp.Key] = (Resource)kvp.Value.DeepClone();
                }

            foreach (KeyValuePair<Identifier, ResourceCollection> kvp in collections)
                {
                ResourceCollection reserve = (ResourceCollection)kvp.Value.DeepClone();
                // Each cloned child is pointed at the new tree, which Clone alone does not do.
                reserve.parent = result;
                result.collections[kvp.Key] = reserve;
                }

            successFlag = true;
            return result;
            }

        /// <summary>
        /// Осуществляет резервое клонирование всего объекта без рекурсии и без собственно элементов.
        /// </summary>
        /// <returns>Копия объекта, но без элементов.</returns>
        public object Clone()
            {
            CheckDisposed();
            ResourceCollection result = null;
            ResourceCollection reserve = null;
            
            try
                {
                reserve = new ResourceCollection(this);
                // The clone gets this collection's current handlers; the deep clones of the
                // resources do not.
                reserve.SetupEvents(this);
                result = reserve;
                reserve = null;
                }
            finally
                {
                if (reserve != null)
                    {
                    reserve.Dispose();
                    }
                }
                
            return result;
            }
        #endregion

        #region disposable

        /// <summary>
        /// Освобождает все ресурсы, занятые экземпляром текущего класса <c>ResourceCollection</c>.
        /// </summary>
        public void Dispose()
            {
            // A second call returns at once, so Dispose can be called again.
            if (isDisposed)
                {
                return;
                }

            // Disposing is raised while the collection is still usable. ResetFlags then raises
            // change events for flags that were set.
            OnDisposing(EventArgs.Empty);
            ResetFlags();
            ResetCommandFlags();
            // Marked disposed before the children are released, so any call back into this
            // collection from their events throws ObjectDisposedException.
            isDisposed = true;

            foreach (Resource res in resources.Values)
                {
                res.Dispose();
                }

            // удаляем локальные ресурсы
            resources.Clear();
            resources = null;       // не убрать - используется в методе проверки уникальности
            provider = null;        // ссылки на объекты и не более того - сборщик возьмёт их, сами не удаляем!
            behaviour = null;
            name = null;
            parent = null;

            // Children are disposed recursively, so disposing a collection releases its whole
            // subtree.
            foreach (ResourceCollection res in collections.Values)
                {
                res.Dispose();
                }

            collections.Clear();
            collections = null;     // не убрать - используется в методе проверки уникальности

            OnDisposed(EventArgs.Empty);
            GC.SuppressFinalize(this);
            }

        /// <summary>
        /// Клонирует все динамические системные события кроме тех, что присутствуют ресурсам.
        /// </summary>
        /// <param name="obj">Экземпляр объекта из которого будут взяты события</param>
        public void SetupEvents(IManagedEvents obj)
            {
            CheckDisposed();
            successFlag = false;

            if (obj == null)
                {
                throw new ArgumentNullException("SetupEvents.obj");
                }

            ResourceCollection rc = obj as ResourceCollection;

            if (rc == null)
                {
                ResourceTools.ThrowSetupEventsException("ResourceCollection");
                }

            // Delegates are immutable, so later subscriptions on either object do not affect the
            // other. Only the handler lists that exist at this moment are shared.
            behaviourProviderChanged = rc.behaviourProviderChanged;
            behaviourProviderChanging = rc.behaviourProviderChanging;
            clearedCollections = rc.clearedCollections;
            clearingCollections = rc.clearingCollections;
            cleared = rc.cleared;
            clearing = rc.clearing;
            crcLoadChecked = rc.crcLoadChecked;
            crcLoadChecking = rc.crcLoadChecking;
            crcSaveChecked = rc.crcSaveChecked;
            crcSaveChecking = rc.crcSaveChecking;
            customProviderChanged = rc.customProviderChanged;
            customProviderChanging = rc.customProviderChanging;
            disposed = rc.disposed;
            disposing = rc.disposing;
            dontSaveDefaultValueFlagChanged = rc.dontSaveDefaultValueFlagChanged;
            hiddenFlagChanged = rc.hiddenFlagChanged;
            nameChanged = rc.nameChanged;
            loaded = rc.loaded;
            loading = rc.loading;
            parentChanged = rc.parentChanged;
            parentDontSaveDefaultValueFlagChanged = rc.parentDontSaveDefaultValueFlagChanged;
            readOnlyFlagChanged = rc.readOnlyFlagChanged;
            resetted = rc.resetted;
            resettedCollections = rc.resettedCollections;
            resetting = rc.resetting;
            resettingCollections = rc.resettingCollections;
            resourceAdded = rc.resourceAdded;
            resourceAdding = rc.resourceAdding;
            resourceCollectionAdded = rc.resourceCollectionAdded;
            resourceCollectionAdding = rc.resourceCollectionAdding;
            resourceCollectionChanged = rc.resourceCollectionChanged;
            resourceCollectionChanging = rc.resourceCollectionChanging;
            resourceCollectionLoaded = rc.resourceCollectionLoaded;
            resourceCollectionLoading = rc.resourceCollectionLoading;
            resourceCollectionRemoved = rc.resourceCollectionRemoved;
            resourceCollectionRemoving = rc.resourceCollectionRemoving;
            resourceCollectionResetted = rc.resourceCollectionResetted;
            resourceCollectionResetting = rc.resourceCollectionResetting;
            resourceCollectionSaved = rc.resourceCollectionSaved;
            resourceCollectionSaving = rc.resourceCollectionSaving;
            resourceLoaded = rc.resourceLoaded;
            resourceLoading = rc.resourceLoading;
            resourceRemoved = rc.resourceRemoved;
            resourceRemoving = rc.resourceRemoving;
            resourceResetted = rc.resourceResetted;
            resourceResetting = rc.resourceResetting;
            resourceSaved = rc.resourceSaved;
            resourceSaving = rc.resourceSaving;
            resourcesUpdated = rc.resourcesUpdated;
            resourcesUpdating = rc.resourcesUpdating;
            saved = rc.saved;
            saving = rc.saving;
            useCrcSaveCheckingFlagChanged = rc.useCrcSaveCheckingFlagChanged;
            successFlag = true;
            }

        /// <summary>
        /// Удаляет только обработчики событий базовых методов (не перегружаемых) для системных
        /// событий коллекции <c>ResourceCollection</c>.
        /// </summary>
        public void ClearEvents()
            {
            CheckDisposed();
            successFlag = false;
            behaviourProviderChanged = null;
            behaviourProviderChanging = null;
            clearedCollections = null;
            clearingCollections = null;
            cleared = null;
            clearing = null;
            crcLoadChecked = null;
            crcLoadChecking = null;
            crcSaveChecked = null;
            crcSaveChecking = null;
            customProviderChanged = null;
            customProviderChanging = null;
            disposed = null;
            disposing = null;
            dontSaveDefaultValueFlagChanged = null;
            hiddenFlagChanged = null;
            nameChanged = null;
            loaded = null;
            loading = null;
            parentChanged = null;
            parentDontSaveDefaultValueFlagChanged = null;
            readOnlyFlagChanged = null;
            resetted = null;
            resettedCollections = null;
            resetting = null;
            resettingCollections = null;
            resourceAdded = null;
            resourceAdding = null;
            resourceCollectionAdded = null;
            resourceCollectionAdding = null;
            resourceCollectionChanged = null;
            resourceCollectionChanging = null;
            resourceCollectionLoaded = null;
            resourceCollectionLoading = null;
            resourceCollectionRemoved = null;
            resourceCollectionRemoving = null;
            resourceCollectionResetted = null;
            resourceCollectionResetting = null;
            resourceCollectionSaved = null;
            resourceCollectionSaving = null;
            resourceLoaded = null;
            resourceLoading = null;
            resourceRemoved = null;
            resourceRemoving = null;
            resourceResetted = null;
            resourceResetting = null;
            resourceSaved = null;
            resourceSaving = null;
            resourcesUpdated = null;
            resourcesUpdating = null;
            saved = null;
            saving = null;
            useCrcSaveCheckingFlagChanged = null;
            successFlag = true;
            }
        #endregion

        #endregion
        #endregion
        #endregion
        #endregion

        #region internal
        /// <summary>
        /// Callbacks used by resourceDoSmth; they receive the matched resource, the collection that
        /// holds it and its key.
        /// </summary>
        private delegate bool resourceCycle(Resource resource, ResourceCollection collection, Identifier Id);
        /// <summary>
        /// Callbacks used by collectionDoSmth; they receive the matched child and its key in its
        /// parent.
        /// </summary>
        private delegate bool resourceCollectionCycle(ResourceCollection collection, Identifier Id);
        #endregion
        }
    }
