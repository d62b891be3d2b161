using UnityEngine;

	
	/// <summary>
	/// Base banner view class.
	/// </summary>
	public interface GoogleMobileAdBanner
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		int id {get;}
		
		/// <summary>
		/// Determines whether this instance is loaded.
		/// </summary>
		/// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
		bool IsLoaded{get;}
		
		/// <summary>
		/// Determines whether this instance is on screen.
		/// </summary>
		/// <value><c>true</c> if this instance is on screen; otherwise, <c>false</c>.</value>
		bool IsOnScreen{get;}
		
		/// <summary>
		/// Hide this instance.
		/// </summary>
		void Hide();
		
		/// <summary>
		/// Show this instance.
		/// </summary>
		void Show();
		
		/// <summary>
		/// Refresh banner AD.
		/// </summary>
		void Refresh();
		
		
		/// <summary>
		/// The  bool value, which defines if banner have to be 
		/// shown imidetly on load or should stay hidden
		/// </summary>
		bool ShowOnLoad {set; get;} 
		
		
		/// <summary>
		/// Read-only, so it cannot be changed through this interface.
		/// </summary>
		GADBannerSize size { get; }
		
		/// <summary>
		/// Placement is given as a Unity TextAnchor.
		/// </summary>
		TextAnchor anchor { get; }
		
		/// <summary>
		/// Two overloads, one for each delegate type: with and without CEvent data.
		/// </summary>
		void addEventListener(string eventName, EventHandlerFunction handler);
		
		void addEventListener(string eventName, DataEventHandlerFunction handler);
		
	}
