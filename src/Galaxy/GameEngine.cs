/*
 * Exposes an SDL color, or an image with its SDL surface, through unsafe pointer getters and
 * setters.
 */
namespace Galaxy
{
	internal interface SquareRepresentation
    {
    	unsafe void setColor(SDL_Color* A_0);
    	
   		unsafe SDL_Color* getColor();

    }
	internal interface ImageRepresentation
    {
    	
    	unsafe void setImage(Image* A_0);
    	
    	unsafe SDL_Surface* getImage();

    	unsafe Image* getImageWrapper();
    }
}
