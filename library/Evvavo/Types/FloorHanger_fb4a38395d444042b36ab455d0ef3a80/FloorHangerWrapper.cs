namespace Evvavo.Types.FloorHanger_fb4a38395d444042b36ab455d0ef3a80
{
	using global::System;
	using Evvavo;
	using Evvavo.PUN;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::UnityEngine;
	using global::Evvavo.Models.Data;
	using global::Evvavo.Data;
	using global::Evvavo.Data.ServerData;
	using global::Evvavo.WWW;
	using global::Evvavo.UI;
	using global::Evvavo.Public;
	using global::TriLibCore;
	using global::UnityEngine.SceneManagement;
	using global::UnityEngine.Events;
	using global::Evvavo.UI.ObjectInspector;
	
	[DoNotGenerateWrapper]
	public partial class FloorHangerWrapper : global::Evvavo.Wrapper
	{
		public readonly global::Evvavo.Public.EvvavoObjectDescriptor EvvavoObjectDescriptor;
		public readonly global::Evvavo.Types.FloorHanger_fb4a38395d444042b36ab455d0ef3a80.FloorHanger FloorHanger_0;
		
		public FloorHangerWrapper(global::UnityEngine.GameObject gameObject) : 
				base(gameObject)
		{
			// GetComponent returns null when the object has no EvvavoObjectDescriptor, and the
			// next line would then throw.
			this.EvvavoObjectDescriptor = gameObject.GetComponent<global::Evvavo.Public.EvvavoObjectDescriptor>();
			// Passing true includes inactive children in the search. The cast throws
			// InvalidCastException if the first EvvavoObject found is not a FloorHanger.
			this.FloorHanger_0 = ((global::Evvavo.Types.FloorHanger_fb4a38395d444042b36ab455d0ef3a80.FloorHanger)(this.EvvavoObjectDescriptor.GetComponentInChildren<global::Evvavo.Public.EvvavoObject>(true)));
		}
	}
}
