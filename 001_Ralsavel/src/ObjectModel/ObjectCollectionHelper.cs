/*
 * Static helpers that receive a collection's state and operations as delegates: flag getters and
 * setters, an item check, an add routine and include-counter accessors. As written, ContainsAll,
 * ContainsAny and AddRange return false, false and 0 for any input, including an empty sequence,
 * and CheckReadOnly and Initialize take no action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
    {
    public static class ObjectCollectionHelper
        {
        public static void CheckReadOnly<T>(bool isReadOnly, bool isInitializing)
            {
            }

        public static void Initialize(ObjectCollectionInitializeAction action,
          ObjectCollectionValueGet<bool> getIsInitializing, ObjectCollectionValueSet<bool> setIsInitializing)
            {
            }

        public static bool ContainsAll<T>(IEnumerable<T> items, Func<T, bool> contains)
            {
            var result = false;

            return result;
            }

        public static bool ContainsAny<T>(IEnumerable<T> items, Func<T, bool> contains)
            {
            var result = false;

            return result;
            }

        public static int AddRange<T>(IEnumerable<T> items,
            ObjectCollectionAction<T> checkItems, ObjectCollectionValueSet<T> addItem,
            ObjectCollectionValueGet<int> getIncludeCounter, ObjectCollectionValueSet<int> setIncludeCounter)
            {
            int result = 0;
            return result;
            }
        }
    }
