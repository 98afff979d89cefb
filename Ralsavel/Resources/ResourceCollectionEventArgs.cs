using System;

namespace Ralsavel.Resources {
	/// <summary>
	/// Represents arguments for events of the <see cref="TextGetterFinished"/> and <see cref="TextGetterFailed"/> delegates.
	/// </summary>
	public sealed class ResourceCollectionEventArgs:EventArgs {
		/// <summary>
		/// Fields are set only in the constructor and exposed read-only, so the arguments cannot
		/// change while handlers run.
		/// </summary>
		private ResourceCollection collection;
		private String name;
		
		/// <summary>
		/// The <see cref="ResourceCollection"/> instance whose text getter call has successfully finished or failed.
		/// </summary>
		public ResourceCollection Collection {
			get {
				return collection;
			}
		}
		
		/// <summary>
		/// The name of the collection whose text getter call has successfully finished or failed.
		/// </summary>
		public String Name {
			get {
				return name;
			}
		}
		
		/// <summary>
		/// Initializes a new <see cref="ResourceCollectionEventArgs"/> instance.
		/// </summary>
		public ResourceCollectionEventArgs() {}
		/// <summary>
		/// Initializes a new <see cref="ResourceCollectionEventArgs"/> instance.
		/// </summary>
		/// <param name="name">
		/// The name of the collection whose text getter call has successfully finished or failed.
		/// </param>
		/// <param name="collection">
		/// The <see cref="ResourceCollection"/> instance whose text getter call has successfully finished or failed.
		/// </param>
		public ResourceCollectionEventArgs(String name,ResourceCollection collection) {
			// Both values are required here, so handlers of an event built with this constructor
			// never see null.
			if(name==null) {
				throw new ArgumentNullException("name");
			}
			if(collection==null) {
				throw new ArgumentNullException("collection");
			}
			this.name=name;
			this.collection=collection;
		}
	}
}
