using System;

namespace SelreNor.Raise.ObjectModel
{
    // Внутренний абстрактный базовый класс, служащий контрактом для
    // реализации интерфейса.
    internal abstract class IMeasureValueContract :
        IMeasureValue<IMeasure<int>, int, IMeasureValueContract>
    {
        // Значение, представляющее неизвестное значение.
        public abstract bool IsUnknown { get; }
        // Сравнение со значением - контракт восстановления объекта.
        public abstract bool Equals(IMeasureValueContract other);
        // Сравнение со значением - контракт порядкового индекса объекта.
        public abstract int CompareTo(IMeasureValueContract other);
        // Сравнение с любым значением - контракт порядкового индекса объекта.
        public abstract int CompareTo(Object obj);
        // Преобразование к формату - контракт представления объекта.
        public abstract string ToString(string format, IFormatProvider formatProvider);

        // Закрытый конструктор.
        private IMeasureValueContract() { }

        // Не поддерживается.
        public int Get(IMeasure<int> measure)
        {
            // Instances exist only to satisfy the interface shape, so these members throw rather
            // than return a value.
            throw new NotSupportedException();
        }

        // Не поддерживается.
        public string ToString(string format)
        {
            throw new NotSupportedException();
        }

        // Не поддерживается.
        public string ToString(IFormatProvider formatProvider)
        {
            throw new NotSupportedException();
        }
    }
}
