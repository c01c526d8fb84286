/*
 * Defines FloorHanger, an EvvavoObject subclass that adds no fields or behavior of its own; its
 * empty Start and Update and its base-calling constructor leave all work to EvvavoObject and the
 * component attributes.
 */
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
	
	/// <summary>
	/// DisallowMultipleComponent keeps one FloorHanger per object, and RequireComponent ensures a
	/// EvvavoObject is present, since this class is one.
	/// </summary>
	[DisallowMultipleComponent, RequireComponent(typeof(global::Evvavo.Public.EvvavoObject)), HelpURL("https://docs.evvavo.com/docs/evvavo-menu/evvavo-components/building-physics/floorhanger/")]
	public class FloorHanger : global::Evvavo.Public.EvvavoObject
	{
		
		/// <summary>
		/// Unity calls Start once before the first Update, and the empty body adds no setup here.
		/// </summary>
		void Start()
		{
		}
		
		void Update()
		{
		}
		
		/// <summary>
		/// Unity creates components itself, so this constructor runs when the component is added or
		/// loaded and only calls the base constructor.
		/// </summary>
		public FloorHanger() : 
				base()
		{
		}
	}
}
