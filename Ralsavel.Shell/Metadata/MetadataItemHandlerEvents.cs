using System;

namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Срабатывающие события подключенного обработчика <see cref="IMetadataItem"/>.
	/// </summary>
	[Flags]
	public enum MetadataItemHandlerEvents
	{
		/// <summary>
		/// Никакие события не срабатывают.
		/// </summary>
		None = 0,
		/// <summary>
		/// При изменении хранимого значения, события провайдера:
		/// <see cref="Metadata.MetadataProvider.ValueChanging"/> или
		/// <see cref="Metadata.MetadataProvider.ValueChanged"/> может быть вызвано.
		/// </summary>
		ValueChanged = 0x1,
		/// <summary>
		/// При обработке хранимого значения, события провайдера:
		/// <see cref="Metadata.MetadataProvider.ValueProcessing"/> или
		/// <see cref="Metadata.MetadataProvider.ValueProcessed"/> может быть вызвано.
		/// </summary>
		ValueProcessed = 0x2
	}
}
