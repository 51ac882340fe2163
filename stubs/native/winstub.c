/* Stands in for the Gdi32 and user32 calls that ProgressForm makes (mapped by dllmap in App.exe.config):
   the rounded window region comes from libgdiplus, which Mono's Region.FromHrgn takes as its HRGN. */
typedef void GpPath;
typedef void GpRegion;

extern int GdipCreatePath(int fillMode, GpPath **path);
extern int GdipAddPathArc(GpPath *path, float x, float y, float width, float height, float startAngle, float sweepAngle);
extern int GdipClosePathFigure(GpPath *path);
extern int GdipCreateRegionPath(GpPath *path, GpRegion **region);
extern int GdipDeletePath(GpPath *path);
extern int GdipDeleteRegion(GpRegion *region);

/* A rectangle from (left, top) to (right, bottom), its corners rounded by ellipses width x height. */
void *CreateRoundRectRgn(int left, int top, int right, int bottom, int width, int height)
{
	GpPath *path = 0;
	GpRegion *region = 0;
	if (GdipCreatePath(0, &path) != 0)
		return 0;
	GdipAddPathArc(path, left, top, width, height, 180, 90);
	GdipAddPathArc(path, right - width, top, width, height, 270, 90);
	GdipAddPathArc(path, right - width, bottom - height, width, height, 0, 90);
	GdipAddPathArc(path, left, bottom - height, width, height, 90, 90);
	GdipClosePathFigure(path);
	GdipCreateRegionPath(path, &region);
	GdipDeletePath(path);
	return region;
}

/* Deletes a region made by CreateRoundRectRgn: Region.FromHrgn keeps a copy of its own. */
int DeleteObject(void *object)
{
	return GdipDeleteRegion(object) == 0;
}

/* Dragging the window by its body: the window manager moves windows here, so these do nothing. */
int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
	return 0;
}

int ReleaseCapture(void)
{
	return 1;
}
