namespace Ralsavel.Core.SourceCode.Generators
{
  /// <summary>
  /// Представляет члены, имеющие доступ методом.
  /// </summary>
  public abstract class CodeAccessObject : CodeObject
  {
    // Properties
    /// <summary>
    /// Возвращает модификатор доступа участника.
    /// </summary>
    public CodeAccessModifier AccessModifier { get; private set; }


    // Constructors
    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="CodeAccessObject"/> с указанным именем,
    /// типом имени, модификатором доступа и атрибутами.
    /// </summary>
		/// <param name="name">Имя объекта или NULL.</param>
		/// <param name="nameType">Одно из значений перечисления <see cref="CodeNameType"/>, указывающее тип имени объекта.</param>
    /// <param name="accessModifier">Одно из значений перечисления <see cref="CodeAccessModifier"/>, указывающее модификатор доступа участника.</param>
    /// <param name="usingAttributes">Коллекция определений, включаемых в список атрибутов разрабатываемого члена.</param>
    protected CodeAccessObject(string name, CodeNameType nameType, CodeAccessModifier accessModifier, params string[] usingAttributes)
      : base(name, nameType, usingAttributes)
    {
      // Only stores the modifier; no check of its value is done here.
      AccessModifier = accessModifier;
    }
  }
}
