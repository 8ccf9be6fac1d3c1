/* Stand-in for Windows' gdi32, which Mono lacks: only GetPixel, the one member that
   wfFSTransparency calls. FSTransparency.exe.config maps gdi32 to this library off Windows.
   Under Mono, Graphics.GetHdc () hands out libgdiplus's own graphics object as the HDC; that
   object begins with its backend (an int) and then its cairo context, whose target is what is
   drawn on screen. The pixel at (x, y) is painted onto a 1x1 image and returned as a COLORREF:
   red in the low byte, then green, then blue. */
#include <stdint.h>
#include <cairo.h>

struct gdiplus_graphics {
	int backend;
	cairo_t *ct;
};

uint32_t GetPixel (struct gdiplus_graphics *hdc, int x, int y) {
	cairo_surface_t *pixel = cairo_image_surface_create (CAIRO_FORMAT_RGB24, 1, 1);
	cairo_t *ct = cairo_create (pixel);
	uint32_t rgb;
	cairo_set_operator (ct, CAIRO_OPERATOR_SOURCE);
	cairo_set_source_surface (ct, cairo_get_target (hdc->ct), -x, -y);
	cairo_paint (ct);
	cairo_destroy (ct);
	cairo_surface_flush (pixel);
	rgb = *(uint32_t *) cairo_image_surface_get_data (pixel);
	cairo_surface_destroy (pixel);
	return ( rgb >> 16 & 255 ) | ( rgb & 0xff00 ) | ( rgb & 255 ) << 16;
}
