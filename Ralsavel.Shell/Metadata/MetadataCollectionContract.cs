/*
 * Metadata collection base whose info-provider lookup always throws NotSupportedException.
 */
using System;

namespace Ralsavel.Shell.Metadata
{
	internal abstract class MetadataCollectionContract : MetadataCollection<IMetadataItem>
	{
		protected override IMetadataInfoProvider getInfoProvider()
		{
			throw new NotSupportedException();
		}
	}
}
