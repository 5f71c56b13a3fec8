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
	/// <summary>
	/// Contract for things drawn as a plain coloured square.
	/// </summary>
	internal interface SquareRepresentation
    {
    	/// <summary>
    	/// Pointer setters and getters need an unsafe context in callers.
    	/// </summary>
    	unsafe void setColor(SDL_Color* A_0);
    	
   		unsafe SDL_Color* getColor();

    }
	/// <summary>
	/// Contract for things drawn with an image, exposing both the surface and its wrapper.
	/// </summary>
	internal interface ImageRepresentation
    {
    	
    	unsafe void setImage(Image* A_0);
    	
    	unsafe SDL_Surface* getImage();

    	unsafe Image* getImageWrapper();
    }
}
