/*
 * Draws geometry onto a window through Direct2D, rendering into a DXGI swap chain whose back
 * buffer is wrapped as a GDI-compatible Direct2D target. The constructor creates the Direct3D
 * device, swap chain and factories once, while the back-buffer target and device context are built
 * lazily by EnsureRenderTarget and torn down on resize. A frame runs StartDraw, then any drawing,
 * transform and clip calls, then EndDraw, which presents the buffer. Stroke styles, brushes,
 * geometries, bitmaps and text layouts are cached: brushes on the BrushInfo itself, the others in
 * caller-held cacheItem references that are rebuilt only when they hold the wrong type.
 */
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.Direct3D11;
using SharpDX.DirectWrite;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Bitmap = System.Drawing.Bitmap;
using Device = SharpDX.Direct3D11.Device;
using Ellipse = SharpDX.Direct2D1.Ellipse;
using FillMode = SharpDX.Direct2D1.FillMode;
using Image = System.Drawing.Image;
using DirectXUsedStyle = System.Tuple<SharpDX.Direct2D1.StrokeStyleProperties, float[], SharpDX.Direct2D1.StrokeStyle>;

namespace Melnotro.GeometryMaker
{
    public class Direct2DGraphics : I2DGraphics, IDisposable
    {
        /// <summary>
        /// Null until EnsureRenderTarget runs and reset to null by DisposeRenderTarget, so most
        /// drawing calls need StartDraw or PushTransform to have run first.
        /// </summary>
        private SharpDX.Direct2D1.DeviceContext deviceContext;
        private SharpDX.Direct2D1.RenderTarget renderTarget;
        private GdiInteropRenderTarget gdiRenderTarget;
        private Device device3D;
        private SharpDX.DXGI.Device dxgiDevice;
        private SharpDX.Direct2D1.Device d2dDevice;
        private SwapChain swapChain;
        private SharpDX.DXGI.Factory dxgiFactory;
        private SharpDX.Direct3D11.Texture2D backBuffer;
        private SharpDX.DXGI.Surface surface;
        private SharpDX.Direct2D1.Factory d2dFactory;
        private SharpDX.DirectWrite.Factory writeFactory;
        /// <summary>
        /// Width and height limit given to every TextLayout, large enough that text is laid out
        /// without wrapping.
        /// </summary>
        private const float MaxStringSize = 100000;
        /// <summary>
        /// Shared tolerance: the maximum summed X and Y distance at which an arc's start and end
        /// count as one point, and the size difference IsSizesEquals accepts.
        /// </summary>
        private const float FullCircleEpsilon = 0.01f;
        /// <summary>
        /// Set only by SetClip, so ResetClip pops just that clip and leaves clips from PushClip
        /// alone.
        /// </summary>
        private bool hasClip;
        /// <summary>
        /// Set by HandleResize so that the next StartDraw resizes the swap chain buffers after the
        /// old back-buffer references have been released.
        /// </summary>
        private bool needResize = false;
        private bool? forcedAntiAliasing = null;
        /// <summary>
        /// Upper bound in source pixels, per side, for choosing anisotropic interpolation in
        /// DrawImage.
        /// </summary>
        private const int MaxImageSizeForAnisotropicInterpolation = 2048;

        /// <summary>
        /// Cache of stroke styles keyed by their properties and dash array, so each distinct pen
        /// combination creates one StrokeStyle; entries are only added, never removed.
        /// </summary>
        private List<DirectXUsedStyle> usedStyles = new List<DirectXUsedStyle>();

        /// <summary>
        /// Scans the cache linearly for a style whose seven StrokeStyleProperties fields all match
        /// the pen's, and whose dash array is the same array instance, not just one with equal
        /// values; on a miss it creates and caches a new style.
        /// </summary>
        private StrokeStyle GetStrokeStyle(PenInfo pen)
        {
            StrokeStyle result = null;
            StrokeStyleProperties props = pen.GetDirectXProperties();
            for (int i = 0; i < usedStyles.Count; i++)
            {
                StrokeStyleProperties p1 = usedStyles[i].Item1;
                float[] dashes = usedStyles [i].Item2;
                if (p1.DashStyle != props.DashStyle)
                    continue;
                if (p1.LineJoin != props.LineJoin)
                    continue;
                if (p1.DashCap != props.DashCap)
                    continue;
                if (p1.DashOffset != props.DashOffset)
                    continue;
                if (p1.EndCap != props.EndCap)
                    continue;
                if (p1.MiterLimit != props.MiterLimit)
                    continue;
                if (p1.StartCap != props.StartCap)
                    continue;
                if (dashes != pen.DashPattern)
                    continue;
                result = usedStyles[i].Item3;
                break;
            }

            if (result == null)
            {
                // Direct2D takes the dash array only for custom dash styles; predefined styles use
                // the two-argument constructor.
                result = (props.DashStyle == DashStyle.Custom)
                    ? new StrokeStyle(d2dFactory, props, pen.DashPattern)
                    : new StrokeStyle(d2dFactory, props);
                usedStyles.Add(new DirectXUsedStyle(props, pen.DashPattern, result));
            }
            return result;
        }

        /// <summary>
        /// Builds a single-buffer, windowed, GDI-compatible B8G8R8A8 swap chain for the window
        /// handle. It first tries the default hardware device; if that fails, it tries each adapter
        /// in turn and stops at the first success. A failure on the last adapter is rethrown.
        /// </summary>
        public Direct2DGraphics(IntPtr handle)
        {
            SwapChainDescription desc = new SwapChainDescription()
            {
                BufferCount = 1,
                ModeDescription = new ModeDescription(Format.B8G8R8A8_UNorm),
                IsWindowed = true,
                OutputHandle = handle,
                SampleDescription = new SampleDescription(1, 0),
                SwapEffect = SwapEffect.Discard,
                Usage = Usage.RenderTargetOutput,
                Flags = SwapChainFlags.GdiCompatible
            };
            // Factory1 is required for enumerating adapters in the fallback loop.
            dxgiFactory = new SharpDX.DXGI.Factory1();
            if (!CreateDefaultDevice(handle, desc))
            {
                int adCount = dxgiFactory.GetAdapterCount();
                for (int i = 0; i < adCount; i++)
                {
                    using (SharpDX.DXGI.Adapter ad = dxgiFactory.GetAdapter(i))
                    {
                        if (CreateDeviceFromAdapter(handle, ad, desc, i == adCount - 1))
                        {
                            break;
                        }
                    }
                }
            }
            
            // The Direct2D device is built on the DXGI view of the Direct3D device, so Direct2D
            // draws into the same device's swap chain.
            dxgiDevice = device3D.QueryInterface<SharpDX.DXGI.Device>();
            d2dDevice = new SharpDX.Direct2D1.Device(dxgiDevice);
            d2dFactory = d2dDevice.Factory;
            writeFactory = new SharpDX.DirectWrite.Factory(SharpDX.DirectWrite.FactoryType.Shared);
            // Stops DXGI from reacting to window messages itself, such as switching to fullscreen.
            dxgiFactory.MakeWindowAssociation(handle, WindowAssociationFlags.IgnoreAll);
        }

        /// <summary>
        /// Returns true only if both the device and swap chain were created; on any exception the
        /// partial device is released and the failure is swallowed so the adapter loop can run.
        /// </summary>
        private bool CreateDefaultDevice(IntPtr handle, SwapChainDescription desc)
        {
            try
            {
                device3D = new Device(SharpDX.Direct3D.DriverType.Hardware, DeviceCreationFlags.BgraSupport, SharpDX.Direct3D.FeatureLevel.Level_10_0);
                swapChain = new SwapChain(dxgiFactory, device3D, desc);
            }
            catch
            {
                device3D?.Dispose();
                device3D = null;
            }
            return swapChain != null;
        }

        /// <summary>
        /// Same as CreateDefaultDevice but on a given adapter; raiseError rethrows the exception,
        /// which the constructor requests only for the last adapter.
        /// </summary>
        private bool CreateDeviceFromAdapter(IntPtr handle, SharpDX.DXGI.Adapter adapter, SwapChainDescription desc, bool raiseError)
        {
            try
            {
                device3D = new Device(adapter, DeviceCreationFlags.BgraSupport, SharpDX.Direct3D.FeatureLevel.Level_10_0);
                swapChain = new SwapChain(dxgiFactory, device3D, desc);
            }
            catch
            {
                device3D?.Dispose();
                device3D = null;
                if (raiseError)
                {
                    throw;
                }
            }
            return swapChain != null;
        }

        /// <summary>
        /// Saved device-context transforms pushed by PushTransform and restored in reverse order
        /// when each returned object is disposed.
        /// </summary>
        private Stack<RawMatrix3x2> transforms = new Stack<RawMatrix3x2>();

        /// <summary>
        /// Rebuilds the back-buffer render chain only when deviceContext is null, that is, on first
        /// use or after DisposeRenderTarget. The chain runs: swap-chain buffer 0, its DXGI surface,
        /// a GDI-compatible premultiplied render target, the device context, and the GDI interop
        /// interface.
        /// </summary>
        private void EnsureRenderTarget()
        {
            if (deviceContext == null)
            {
                backBuffer = SharpDX.Direct3D11.Resource.FromSwapChain<SharpDX.Direct3D11.Texture2D>(swapChain, 0);
                surface = backBuffer.QueryInterface<SharpDX.DXGI.Surface>();
                RenderTargetProperties rtp = new RenderTargetProperties(new SharpDX.Direct2D1.PixelFormat(Format.B8G8R8A8_UNorm, SharpDX.Direct2D1.AlphaMode.Premultiplied));
                // GDI-compatible usage matches the swap chain flag and is needed for GetDC to
                // work.
                rtp.Usage = RenderTargetUsage.GdiCompatible;
                renderTarget = new SharpDX.Direct2D1.RenderTarget(d2dFactory, surface, rtp);
                if (!UseAntiAliasing)
                    renderTarget.AntialiasMode = AntialiasMode.Aliased;
                deviceContext = renderTarget.QueryInterface<SharpDX.Direct2D1.DeviceContext>();
                // A Bitmap1 over the surface becomes the device context's target; the target
                // assignment keeps its own reference, so releasing the local wrapper does not
                // detach it.
                Bitmap1 bmp = new Bitmap1(deviceContext, surface);
                deviceContext.Target = bmp;
                bmp.Dispose();
                gdiRenderTarget = deviceContext.QueryInterface<GdiInteropRenderTarget>();
            }
        }

        /// <summary>
        /// Any clip from SetClip is popped before EndDraw, since Direct2D expects every pushed clip
        /// to be popped within the draw.
        /// </summary>
        public void EndDraw()
        {
            ResetClip();
            deviceContext.EndDraw();
            // Sync interval 0 presents immediately without waiting for vertical blank.
            swapChain.Present(0, PresentFlags.None); 
        }

        /// <summary>
        /// Overrides the global anti-aliasing setting when non-null, and null falls back to it. The
        /// setter writes straight to deviceContext, so it needs the render target to already exist.
        /// </summary>
        public bool? ForcedAntiAliasing
        {
            get
            {
                return forcedAntiAliasing;
            }
            set
            {
                forcedAntiAliasing = value;
                deviceContext.AntialiasMode = UseAntiAliasing ? AntialiasMode.PerPrimitive : AntialiasMode.Aliased;
            }
        }

        private bool UseAntiAliasing
        {
            get
            {
                return forcedAntiAliasing ?? RenderingSettings.UseAntiAliasing;
            }
        }

        /// <summary>
        /// Builds a tiled image brush from the pattern bitmap, scaled so one tile covers
        /// PatternSize; for example, a 16x16 pattern with PatternSize 32x8 gives scale 2
        /// horizontally and 0.5 vertically. A null pattern falls back to a solid black brush.
        /// </summary>
        private BrushCacheItem CreatePatternBrush(BrushInfo brush)
        {
            if (brush.Pattern == null)
            {
                return new BrushCacheItem(new SolidColorBrush(deviceContext, ColorUtils.ToDirectXColor(Color.Black)), null);
            }
            ImageBrushProperties props = new ImageBrushProperties()
            {
                ExtendModeX = ExtendMode.Wrap,
                ExtendModeY = ExtendMode.Wrap,
                InterpolationMode = InterpolationMode.Linear,
                SourceRectangle = new RawRectangleF(0, 0, brush.Pattern.Width, brush.Pattern.Height)
            };
            BrushProperties bp = new BrushProperties()
            {
                Opacity = 1.0f,
                Transform = new RawMatrix3x2(
                    brush.PatternSize.Width / brush.Pattern.Width,
                    0f,
                    0f,
                    brush.PatternSize.Height / brush.Pattern.Height,
                    0f,
                    0f)
            };
            // The ImageBrush keeps its own reference to the bitmap, so the temporary is disposed
            // once the brush exists.
            using (SharpDX.Direct2D1.Bitmap bitmap = LoadFromImage(deviceContext, brush.Pattern))
            {
                return new BrushCacheItem(new ImageBrush(deviceContext, bitmap, props, bp), null);
            }
        }

        /// <summary>
        /// Identity 4x4 perspective transform passed to DrawBitmap so the bitmap is drawn without
        /// extra warping.
        /// </summary>
        private static readonly RawMatrix EmptyTransform = new RawMatrix()
        {
            M11 = 1,
            M22 = 1,
            M33 = 1,
            M44 = 1,
        };

        /// <summary>
        /// Maps a BrushInfo to a new Direct2D brush. A linear gradient runs from Color at PointFrom
        /// to ColorTo at PointTo. Its stop collection is returned in the cache item alongside the
        /// brush so both are kept together, and unknown types fall back to a solid brush.
        /// </summary>
        private BrushCacheItem InternalToDirectXBrush(BrushInfo brush)
        {
            switch (brush.Type)
            {
                case BrushType.Solid:
                    return new BrushCacheItem(new SolidColorBrush(deviceContext, ColorUtils.ToDirectXColor(brush.Color)), null);
                case BrushType.LinearGradient:
                    LinearGradientBrushProperties lgbp = new LinearGradientBrushProperties()
                    {
                        StartPoint = new RawVector2(brush.PointFrom.X, brush.PointFrom.Y),
                        EndPoint = new RawVector2(brush.PointTo.X, brush.PointTo.Y)
                    };
                    GradientStop gs1 = new GradientStop()
                    {
                        Color = ColorUtils.ToDirectXColor(brush.Color),
                        Position = 0f,
                    };
                    GradientStop gs2 = new GradientStop()
                    {
                        Color = ColorUtils.ToDirectXColor(brush.ColorTo),
                        Position = 1f,
                    };
                    GradientStop[] gss = new GradientStop[] { gs1, gs2 };
                    GradientStopCollection gsc = new GradientStopCollection(deviceContext, gss);
                    return new BrushCacheItem(new LinearGradientBrush(deviceContext, lgbp, gsc), gsc);
                case BrushType.Pattern:
                    return CreatePatternBrush(brush);
                default:
                    return new BrushCacheItem(new SolidColorBrush(deviceContext, ColorUtils.ToDirectXColor(brush.Color)), null);
            }
        }

        /// <summary>
        /// Creates the Direct2D brush once per BrushInfo and stores it through the BrushInfo cache,
        /// so later calls reuse it until that cache is replaced.
        /// </summary>
        public SharpDX.Direct2D1.Brush ToDirectXBrush(BrushInfo brush)
        {
            if (!(brush.GetCache() is BrushCacheItem cacheItem))
            {
                cacheItem = InternalToDirectXBrush(brush);
                brush.SetCache(cacheItem);
            }
            return cacheItem.Brush;
        }

        /// <summary>
        /// The arc runs counter-clockwise from the point at startAngle to the point at endAngle on
        /// the ellipse inscribed in width by height around the center. The path geometry is cached
        /// in cacheItem and reused as long as it is a PathGeometry.
        /// </summary>
        public void DrawArc(PenInfo pen, float centerX, float centerY, float width, float height, float startAngle, 
            float endAngle, ref IDisposable cacheItem)
        {
            float sweepAngle = GeometryUtils.NormalizeAngle(startAngle - endAngle);
            float xRadius = width / 2;
            float yRadius = height / 2;
            RawVector2 start = GeometryUtils.GetRawVector2FromAngleForEllipse(centerX, centerY, xRadius, yRadius, startAngle);
            RawVector2 end = GeometryUtils.GetRawVector2FromAngleForEllipse(centerX, centerY, xRadius, yRadius, endAngle);
            // When start and end land within FullCircleEpsilon, for example start 0 and end 360,
            // an arc segment cannot be built, so the shape is drawn as a full ellipse instead.
            if (Math.Abs(start.X - end.X) + Math.Abs(start.Y - end.Y) > FullCircleEpsilon)
            {
                if (!(cacheItem is PathGeometry path))
                {
                    path = new PathGeometry(d2dFactory);
                    using (GeometrySink sink = path.Open())
                    {
                        sink.BeginFigure(start, FigureBegin.Hollow);
                        ArcSegment seg = new ArcSegment()
                        {
                            ArcSize = (sweepAngle >= 180) ? ArcSize.Large : ArcSize.Small,
                            Point = end,
                            RotationAngle = 0f,
                            Size = new Size2F(xRadius, yRadius),
                            SweepDirection = SweepDirection.CounterClockwise
                        };
                        sink.AddArc(seg);
                        sink.EndFigure(FigureEnd.Open);
                        sink.Close();
                    }
                    cacheItem = path;
                }
                deviceContext.DrawGeometry(path, pen.ToDirectXBrush(deviceContext), pen.ZoomedWidth, GetStrokeStyle(pen));
            }
            else
            {
                // A zero sweep means nothing to draw; any other near-coincident case is a full
                // ellipse.
                if (sweepAngle != 0f)
                {
                    // Ellipses are always drawn anti-aliased, and the aliased mode is restored
                    // afterwards when anti-aliasing is off.
                    deviceContext.AntialiasMode = AntialiasMode.PerPrimitive;
                    Ellipse e = new Ellipse(new RawVector2(centerX, centerY), xRadius, yRadius);
                    deviceContext.DrawEllipse(e, pen.ToDirectXBrush(deviceContext), pen.ZoomedWidth, GetStrokeStyle(pen));
                    if (!UseAntiAliasing)
                        deviceContext.AntialiasMode = AntialiasMode.Aliased;
                }
            }
        }

        /// <summary>
        /// Here x and y are the center, not a corner; width and height become radii, so 40 by 20
        /// gives radii 20 and 10.
        /// </summary>
        public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
        {
            deviceContext.AntialiasMode = AntialiasMode.PerPrimitive;
            deviceContext.DrawEllipse(new Ellipse(new RawVector2(x, y), width / 2, height / 2), 
                pen.ToDirectXBrush(deviceContext), pen.ZoomedWidth, GetStrokeStyle(pen));
            if (!UseAntiAliasing)
                deviceContext.AntialiasMode = AntialiasMode.Aliased;
        }

        /// <summary>
        /// Copies a GDI+ bitmap into a new Direct2D bitmap. It locks the bitmap as 32bpp
        /// premultiplied ARGB, whose in-memory byte order matches B8G8R8A8 premultiplied, and
        /// streams it row by row. A 100-pixel-wide image gives a stride of 400 bytes, and a buffer
        /// of height times 400.
        /// </summary>
        private SharpDX.Direct2D1.Bitmap LoadFromImage(RenderTarget renderTarget, System.Drawing.Bitmap image)
        {
            int width = image.Width;
            int height = image.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            var bitmapProperties = new BitmapProperties(new SharpDX.Direct2D1.PixelFormat(Format.B8G8R8A8_UNorm, SharpDX.Direct2D1.AlphaMode.Premultiplied));
            Size2 size = new Size2(width, height);
            int stride = width * 4;
            using (var tempStream = new DataStream(height * stride, true, true))
            {
                System.Drawing.Imaging.BitmapData bmpLock = image.LockBits(rect, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                try
                {
                    byte[] data = new byte[stride];
                    for (int y = 0; y < height; y++)
                    {
                        // Rows are read at the locked bitmap's own stride, which may include
                        // padding, and written packed at width times 4.
                        int offset = bmpLock.Stride * y;
                        Marshal.Copy(bmpLock.Scan0 + offset, data, 0, stride);
                        tempStream.Write(data, 0, stride);
                    }
                }
                finally
                {
                    image.UnlockBits(bmpLock);
                }
                // The stream must be rewound so the Direct2D bitmap reads the pixels from the
                // start.
                tempStream.Position = 0;
                return new SharpDX.Direct2D1.Bitmap(renderTarget, size, tempStream, stride, bitmapProperties);
            }
        }
        
        /// <summary>
        /// Draws the whole image into the target rectangle whose top-left is at x, y.
        /// </summary>
        public void DrawImage(Image image, float x, float y, float width, float height, float alpha, ref IDisposable cacheItem)
        {
            RawRectangleF target = new RawRectangleF(x, y, x + width, y + height);
            RawRectangleF source = new RawRectangleF(0f, 0f, image.Size.Width, image.Size.Height);
            DrawImage(image, source, target, alpha, ref cacheItem);
        }

        /// <summary>
        /// Only System.Drawing.Bitmap images are drawn; other Image types are skipped. The
        /// converted Direct2D bitmap is cached in cacheItem, and any other cached object is
        /// disposed before it is replaced.
        /// </summary>
        public void DrawImage(Image image, RawRectangleF source, RawRectangleF dest, float alpha, ref IDisposable cacheItem)
        {
            if (image is System.Drawing.Bitmap b)
            {
                if (!(cacheItem is SharpDX.Direct2D1.Bitmap bitmap))
                {
                    cacheItem?.Dispose();
                    bitmap = LoadFromImage(deviceContext, b);
                    cacheItem = bitmap;
                }

                // use anisotropic interpolation for source areas up to 2048x2048 and multi-sample linear for larger to avoid DX error
                InterpolationMode mode = Math.Abs(source.Right - source.Left) <= MaxImageSizeForAnisotropicInterpolation && Math.Abs(source.Top - source.Bottom) <= MaxImageSizeForAnisotropicInterpolation
                    ? InterpolationMode.Anisotropic
                    : InterpolationMode.MultiSampleLinear;

                deviceContext.DrawBitmap(bitmap, dest, alpha, mode, source, EmptyTransform);
            }
        }

        public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            SharpDX.Direct2D1.SolidColorBrush brush = pen.ToDirectXBrush(deviceContext);
            deviceContext.DrawLine(new RawVector2(x1, y1), new RawVector2(x2, y2), brush, pen.ZoomedWidth, GetStrokeStyle(pen));
        }

        /// <summary>
        /// Draws each consecutive pair of points as a separate line, so no line joins are applied
        /// between segments; fewer than two points draws nothing.
        /// </summary>
        public void DrawLines(PenInfo pen, RawVector2[] points)
        {
            SharpDX.Direct2D1.SolidColorBrush brush = pen.ToDirectXBrush(deviceContext);
            StrokeStyle strokeStyle = GetStrokeStyle(pen);
            for (int i = 1; i < points.Length; i++)
            {
                deviceContext.DrawLine(points[i - 1], points[i], brush, pen.ZoomedWidth, strokeStyle);
            }
        }

        /// <summary>
        /// Builds one open, hollow path through all points and caches it, so the pen's line join
        /// applies at interior vertices unlike the uncached overload.
        /// </summary>
        public void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem)
        {
            if (!(cacheItem is PathGeometry path))
            {
                cacheItem?.Dispose();
                path = PointsToPath(new RawVector2[][] { points }, FillMode.Alternate, FigureBegin.Hollow, FigureEnd.Open);
                cacheItem = path;
            }

            deviceContext.DrawGeometry(path, pen.ToDirectXBrush(deviceContext), pen.ZoomedWidth, GetStrokeStyle(pen));
        }

        /// <summary>
        /// Corners are normalized with Min and Max, so the two points may be given in any order.
        /// </summary>
        public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            SharpDX.Direct2D1.SolidColorBrush brush = pen.ToDirectXBrush(deviceContext);
            RawRectangleF rect = new RawRectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
            deviceContext.DrawRectangle(rect, brush, pen.ZoomedWidth, GetStrokeStyle(pen));
        }

        /// <summary>
        /// Builds a layout for the whole string and applies strikethrough and underline across
        /// every character when the font asks for them.
        /// </summary>
        private TextLayout GetTextLayout(string s, FontInfo font)
        {
            TextLayout textLayout = new TextLayout(writeFactory, s, font.ToDirectX(writeFactory), MaxStringSize, MaxStringSize);
            if (font.Strikout)
            {
                textLayout.SetStrikethrough(true, new TextRange(0, s.Length));
            }
            if (font.Underline)
            {
                textLayout.SetUnderline(true, new TextRange(0, s.Length));
            }
            return textLayout;
        }

        private void DrawTextLayout(TextCacheItem layout, float x, float y, FontInfo font, SharpDX.Direct2D1.Brush brush)
        {
            // Rotation is in degrees and is converted to radians around the text origin; 90
            // becomes pi over 2. The rotation is applied before the current transform.
            if (font.TransformedRotation != 0)
            {
                System.Numerics.Matrix3x2 transform = System.Numerics.Matrix3x2.CreateRotation(font.TransformedRotation / 180 * (float)Math.PI, new System.Numerics.Vector2(x, y));
                using (PushTransform(transform))
                {
                    // Text is drawn Offset units above y; for a layout 20 units high and a
                    // LineSpaceRatio of 0.8, it is drawn 16 units higher.
                    deviceContext.DrawTextLayout(new RawVector2(x, y - layout.Offset), layout.Layout, brush);
                }
            }
            else
            {
                deviceContext.DrawTextLayout(new RawVector2(x, y - layout.Offset), layout.Layout, brush);
            }

        }

        /// <summary>
        /// The text layout and its vertical offset are computed once and cached; the cache keys on
        /// nothing but the object's type, so changing the string or font needs a cleared cacheItem.
        /// </summary>
        public void DrawString(string s, FontInfo font, BrushInfo brush, float x, float y, ref IDisposable cacheItem)
        {
            if (!(cacheItem is TextCacheItem layout) || layout.Layout == null)
            {
                cacheItem?.Dispose();
                layout = new TextCacheItem(GetTextLayout(s, font));
                TextMetrics metrics = layout.Layout.Metrics;
                layout.Offset = metrics.Height * font.LineSpaceRatio;
                cacheItem = layout;
            }

            DrawTextLayout(layout, x, y, font, ToDirectXBrush(brush));
        }

        public void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
        {
            // As in DrawEllipse, x and y are the ellipse center.
            deviceContext.FillEllipse(new Ellipse(new RawVector2(x, y), width / 2, height / 2), ToDirectXBrush(brush));
        }

        /// <summary>
        /// Turns each point array into one figure of a new path. Closed figures with two or fewer
        /// points are skipped, since they enclose no area, while open figures are always added.
        /// </summary>
        private PathGeometry PointsToPath(RawVector2[][] points, SharpDX.Direct2D1.FillMode fillMode = SharpDX.Direct2D1.FillMode.Alternate, FigureBegin figureBegin = FigureBegin.Hollow, FigureEnd figureEnd = FigureEnd.Closed)
        {
            PathGeometry path = new PathGeometry(d2dFactory);
            using (GeometrySink sink = path.Open())
            {
                sink.SetFillMode(fillMode);
                for (int i = 0; i < points.Length; i++)
                {
                    RawVector2[] lines = points[i];
                    if (lines.Length > 2 || figureEnd == FigureEnd.Open)
                    {
                        sink.BeginFigure(lines[0], figureBegin);
                        sink.AddLines(lines);
                        sink.EndFigure(figureEnd);
                    }
                }
                sink.Close();
            }
            return path;
        }

        /// <summary>
        /// Outlines each point array as a closed hollow figure, caching the built path in
        /// cacheItem.
        /// </summary>
        public void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem)
        {
            if (!(cacheItem is PathGeometry path))
            {
                path = PointsToPath(points);
                cacheItem = path;
            }

            deviceContext.DrawGeometry(path, pen.ToDirectXBrush(deviceContext), pen.ZoomedWidth, GetStrokeStyle(pen));
        }

        /// <summary>
        /// Maps GDI+ fill modes to their Direct2D equivalents; anything unknown uses Alternate.
        /// </summary>
        private SharpDX.Direct2D1.FillMode TranslateFillMode(System.Drawing.Drawing2D.FillMode fillMode)
        {
            switch (fillMode)
            {
                case System.Drawing.Drawing2D.FillMode.Alternate:
                    return SharpDX.Direct2D1.FillMode.Alternate;
                case System.Drawing.Drawing2D.FillMode.Winding:
                    return SharpDX.Direct2D1.FillMode.Winding;
                default:
                    return SharpDX.Direct2D1.FillMode.Alternate;
            }
        }

        /// <summary>
        /// Fills closed figures using the given even-odd or winding rule; the path and its fill
        /// mode are fixed at first build and reused from cacheItem.
        /// </summary>
        public void FillPolygons(BrushInfo brush, RawVector2[][] points, System.Drawing.Drawing2D.FillMode fillMode, ref IDisposable cacheItem)
        {
            if (!(cacheItem is PathGeometry path))
            {
                path = PointsToPath(points, TranslateFillMode(fillMode), FigureBegin.Filled);
                cacheItem = path;
            }

            deviceContext.FillGeometry(path, ToDirectXBrush(brush));
        }

        public void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
        {
            RawRectangleF rect = new RawRectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
            deviceContext.FillRectangle(rect, ToDirectXBrush(brush));
        }

        /// <summary>
        /// Measures the unwrapped layout size without strikethrough or underline, disposing the
        /// layout immediately rather than caching it.
        /// </summary>
        public System.Drawing.SizeF MeasureString(string text, FontInfo font)
        {
            using (TextLayout textLayout = new TextLayout(writeFactory, text, font.ToDirectX(writeFactory), MaxStringSize, MaxStringSize))
            {
                TextMetrics metrics = textLayout.Metrics;
                return new System.Drawing.SizeF(metrics.Width, metrics.Height);
            }
        }

        public void ResetClip()
        {
            if (hasClip)
            {
                deviceContext.PopAxisAlignedClip();
                hasClip = false;
            }
        }

        /// <summary>
        /// Sets the identity matrix, dropping any zoom or offset set through SetTransform.
        /// </summary>
        public void ResetTransform()
        {
            SetTransform(new System.Drawing.Drawing2D.Matrix());
        }

        /// <summary>
        /// Releases the render-target chain first, then the devices, swap chain and factories.
        /// </summary>
        public void Dispose()
        {
            DisposeRenderTarget();
            d2dDevice.Dispose();
            dxgiDevice.Dispose();
            device3D.Dispose();
            swapChain.Dispose();
            dxgiFactory.Dispose();
            writeFactory.Dispose();
            d2dFactory.Dispose();
        }

        /// <summary>
        /// Combines the given transform with the current one, so the new transform is applied to
        /// coordinates first and then the existing one. The previous matrix is saved on the stack.
        /// Disposing the returned object pops and restores it, so nested pushes must be disposed
        /// innermost first.
        /// </summary>
        public IDisposable PushTransform(System.Numerics.Matrix3x2 transform)
        {
            EnsureRenderTarget();
            RawMatrix3x2 oldTransform = deviceContext.Transform;
            transforms.Push(oldTransform);
            System.Numerics.Matrix3x2 oldOne = new System.Numerics.Matrix3x2(oldTransform.M11, oldTransform.M12, oldTransform.M21, oldTransform.M22, oldTransform.M31, oldTransform.M32);
            oldOne = transform * oldOne;
            deviceContext.Transform = new RawMatrix3x2(oldOne.M11, oldOne.M12, oldOne.M21, oldOne.M22, oldOne.M31, oldOne.M32);
            return new EventDisposible(() => deviceContext.Transform = transforms.Pop());
        }

        /// <summary>
        /// The clip rectangle is normalized and pushed without anti-aliasing; disposing the result
        /// pops it. These clips are not tracked by hasClip, so they must be popped before EndDraw.
        /// </summary>
        public IDisposable PushClip(float x1, float y1, float x2, float y2)
        {
            RawRectangleF rect = new RawRectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
            deviceContext.PushAxisAlignedClip(rect, AntialiasMode.Aliased);
            return new EventDisposible(() => deviceContext.PopAxisAlignedClip());
        }

        /// <summary>
        /// GDI+ matrix elements come in the order m11, m12, m21, m22, dx, dy, the same order
        /// RawMatrix3x2 uses. The matrix replaces the current transform rather than combining with
        /// it.
        /// </summary>
        public void SetTransform(System.Drawing.Drawing2D.Matrix transform)
        {
            float[] m = transform.Elements;
            RawMatrix3x2 rawMatrix = new RawMatrix3x2(m[0], m[1], m[2], m[3], m[4], m[5]);
            deviceContext.Transform = rawMatrix;
        }

        /// <summary>
        /// Replaces any earlier SetClip clip with this one; unlike PushClip, the rectangle is used
        /// as given without Min and Max normalization.
        /// </summary>
        public void SetClip(float x1, float y1, float x2, float y2)
        {
            ResetClip();
            hasClip = true;
            deviceContext.PushAxisAlignedClip(new RawRectangleF(x1, y1, x2, y2), AntialiasMode.Aliased);
        }

        /// <summary>
        /// Compares magnitudes only, so sign is ignored; 10.005 and -10 count as equal within the
        /// 0.01 tolerance.
        /// </summary>
        private bool IsSizesEquals(float s1, float s2)
        {
            return Math.Abs(Math.Abs(s1) - Math.Abs(s2)) <= FullCircleEpsilon;
        }

        /// <summary>
        /// When anti-aliasing is off and the corner radii are half the rectangle's size, the shape
        /// is really an ellipse, for example 40 by 20 with radii 20 and 10. In that case it is
        /// drawn anti-aliased like DrawEllipse, and the aliased mode is restored afterwards.
        /// </summary>
        public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            RoundedRectangle rect = new RoundedRectangle()
            {
                Rect = new RawRectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2)),
                RadiusX = cornerXRadius,
                RadiusY = cornerYRadius
            };

            SharpDX.Direct2D1.SolidColorBrush brush = pen.ToDirectXBrush(deviceContext);
            if (!UseAntiAliasing && IsSizesEquals(rect.Rect.Right - rect.Rect.Left, cornerXRadius * 2) && IsSizesEquals(rect.Rect.Bottom - rect.Rect.Top, cornerYRadius * 2))
            {
                deviceContext.AntialiasMode = AntialiasMode.PerPrimitive;
                deviceContext.DrawRoundedRectangle(ref rect, brush, pen.ZoomedWidth, GetStrokeStyle(pen));
                deviceContext.AntialiasMode = AntialiasMode.Aliased;
            }
            else
            {
                deviceContext.DrawRoundedRectangle(ref rect, brush, pen.ZoomedWidth, GetStrokeStyle(pen));
            }
            
        }

        public void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            RoundedRectangle rect = new RoundedRectangle()
            {
                Rect = new RawRectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2)),
                RadiusX = cornerXRadius,
                RadiusY = cornerYRadius
            };
            SharpDX.Direct2D1.Brush b = ToDirectXBrush(brush);
            deviceContext.FillRoundedRectangle(ref rect, b);
        }

        /// <summary>
        /// A pending resize is applied here, after HandleResize has released every back-buffer
        /// reference, as ResizeBuffers requires. Passing zeros and Unknown keeps the buffer count
        /// and format and sizes the buffers to the window. Each frame then starts on an opaque
        /// white background.
        /// </summary>
        public void StartDraw()
        {
            if (needResize)
            {
                swapChain.ResizeBuffers(0, 0, 0, Format.Unknown, SwapChainFlags.GdiCompatible);
                needResize = false;
            }
            EnsureRenderTarget();
            deviceContext.BeginDraw();
            deviceContext.Clear(new RawColor4(1f, 1f, 1f, 1f));
        }

        private void DisposeRenderTarget()
        {
            gdiRenderTarget?.Dispose();
            gdiRenderTarget = null;
            deviceContext?.Dispose();
            deviceContext = null;
            renderTarget?.Dispose();
            renderTarget = null;
            surface?.Dispose();
            surface = null;
            backBuffer?.Dispose();
            backBuffer = null;
        }

        /// <summary>
        /// Only releases the target and marks the resize; the buffers are resized and the target
        /// rebuilt at the next StartDraw.
        /// </summary>
        public void HandleResize()
        {
            DisposeRenderTarget();
            needResize = true;
        }

        /// <summary>
        /// Copy mode gives GDI the current Direct2D contents. Each call must be paired with
        /// ReleaseDC during a draw, and the gdiRenderTarget must already exist.
        /// </summary>
        public IntPtr GetDC()
        {
            return gdiRenderTarget.GetDC(DeviceContextInitializeMode.Copy);
        }

        public void ReleaseDC()
        {
            gdiRenderTarget.ReleaseDC();
        }

        /// <summary>
        /// Grouping has no effect on Direct2D output; both group calls do nothing here.
        /// </summary>
        public void BeginGroup(GeometryItemsGroup geometryGroup, string parameters)
        {
        }

        public void EndGroup()
        {
        }
    }

}
