using System;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Measures
{
    // Внутренний абстрактный класс единиц измерения для измерения угла,
    // служащий контрактом реализации для интерфейса IAngleMeasure.
    internal abstract class IAngleMeasureContract :
        IAngleMeasure
    {
        // Наименование единицы измерения.
        public abstract string Name { get; }

        // Краткое наименование единицы измерения.
        public abstract string ShortName { get; }

        // Проверка действительности измеренного значения, - контракт
        // проверки инварианта.
        public abstract bool ValueIsValid(double measureValue);

        // Преобразование значения измерения в инвариантное - контракт
        // проверки инварианта.
        public abstract double ToInvariant(double measureValue);

        // Преобразование инвариантного значения в значение измерения -
        // контракт проверки инварианта.
        public abstract double ToMeasure(double invariantValue);

        // Не поддерживается.
        public double GetNormalized(double measureValue)
        {
            // Normalization is not part of this contract class and always throws.
            throw new NotSupportedException();
        }

        // Защищенный конструктор.
        protected IAngleMeasureContract()
        {
        }
    }
}
