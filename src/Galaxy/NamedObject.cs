using static SDL2.sSDL;
using static SDL2.sSDL_assert;
using static SDL2.sSDL_endian;
using static SDL2.sSDL_inputevents;
using static SDL2.sSDL_keyboard;
using static SDL2.sSDL_pixels;
using static SDL2.sSDL_rect;
using static SDL2.sSDL_render;
using static SDL2.sSDL_video;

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
