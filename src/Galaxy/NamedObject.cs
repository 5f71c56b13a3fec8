namespace Galaxy
{
	/*
	 * Common interface for different observers
	 */
	internal interface EngineObserver
	{
		/// <summary>
		/// Called with no arguments when the engine notifies its observers.
		/// </summary>
		void update();
	}
	
    internal interface EntityObserver
    {
        /// <summary>
        /// Receives the entity that triggered the notification.
        /// </summary>
        void update(Entity e);
    }
}
