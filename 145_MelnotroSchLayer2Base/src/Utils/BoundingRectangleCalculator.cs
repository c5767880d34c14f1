/*
 * Computes axis-aligned bounding rectangles for schematic objects by growing one TRect per
 * instance. The constructor resets that rectangle to inverted extremes, so the first point or
 * rectangle merged through SetMin and SetMax replaces them. IsEmpty therefore means nothing has
 * been merged yet. ProcessObject dispatches on the object's interface to a per-shape routine, and
 * components and containers send their children back through it. Labels and power net text are
 * added only while processTexts is set. The static helpers work on any TRect passed by reference,
 * and TryExpandBBox separately grows a Box2 over a whole document.
 */
using SchDataModel = RT_SchDataModel;
using System;
using System.Linq;
using rt_basic;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Utils;


namespace Melnotro.Sch.Layer2Base.Utils
{
    public class BoundingRectangleCalculator
    {
        /// <summary>
        /// The three flags fix the options for this instance. Only processTexts can change later,
        /// and only through the two-argument ProcessObject overload.
        /// </summary>
        public BoundingRectangleCalculator( bool processTexts = false, bool considerPolygonsLineWidth = true, bool inflatePins = true )
        {
            this.processTexts = processTexts;
            this.considerPolygonsLineWidth = considerPolygonsLineWidth;
            this.inflatePins = inflatePins;
            Reset();
        }

        /// <summary>
        /// Returns box grown to cover every object in the document; it never shrinks the input.
        /// Blankets and wires add each of their vertices, other graphical objects add only their
        /// location, and objects matching no case add nothing. For example, box (0,0)-(10,10) with
        /// one object at (15,-5) yields (0,-5)-(15,10).
        /// </summary>
        public static Box2 TryExpandBBox( ISchDataDocument document, Box2 box )
        {
            int xMin = box.Min.X;
            int yMin = box.Min.Y;
            int xMax = box.Max.X;
            int yMax = box.Max.Y;
            void ExtendBBox( rt_basic.TLocation location )
            {
                if( location.X < xMin )
                {
                    xMin = location.X;
                }

                if( location.X > xMax )
                {
                    xMax = location.X;
                }

                if( location.Y < yMin )
                {
                    yMin = location.Y;
                }

                if( location.Y > yMax )
                {
                    yMax = location.Y;
                }
            }
            for( int i = 0; i < document.Count(); i++ )
            {
                switch( document.GetAt( i ) )
                {
                    // Blanket and wire are matched before the general graphical-object case, so an
                    // object matching them adds its vertices rather than its single location.
                    // Reordering the cases would change which one applies.
                    case ISchDataBlanket dataBlanket:
                        {
                            if( dataBlanket.GetVertices() is SchDataModel.ISchDataVertices polyVertices )
                            {
                                // Vertex indices start at 1 and run up to Count() inclusive.
                                for( int vertexIndex = 1; vertexIndex <= polyVertices.Count(); vertexIndex++ )
                                {
                                    ExtendBBox( polyVertices.GetLocation( vertexIndex ) );
                                }
                            }
                            break;
                        }
                    case ISchDataWire dataWire:
                        {
                            if( dataWire.GetVertices() is SchDataModel.ISchDataVertices polyVertices )
                            {
                                for( int vertexIndex = 1; vertexIndex <= polyVertices.Count(); vertexIndex++ )
                                {
                                    ExtendBBox( polyVertices.GetLocation( vertexIndex ) );
                                }
                            }
                            break;
                        }
                    case ISchDataGraphicalObject dataGraphicObject:
                        {
                            ExtendBBox( dataGraphicObject.GetLocation() );
                            break;
                        }
                }
            }
            return new Box2( xMin, yMin, xMax, yMax );
        }

        public static TRect Calculate( ISchDataGraphicalObject dataObject, bool processTexts = false )
        {
            // A null object yields a default TRect with all four edges at zero, not the empty
            // sentinel.
            if( dataObject is null )
            {
                return new TRect();
            }
            BoundingRectangleCalculator boundingRectangleCalculator = new BoundingRectangleCalculator( processTexts );
            boundingRectangleCalculator.ProcessObject( dataObject );
            // When nothing was merged, for instance for a type ProcessObject has no case for, the
            // result falls back to a square around the object's location.
            if( boundingRectangleCalculator.IsEmpty() )
            {
                boundingRectangleCalculator.AddInPointRect( dataObject );
            }
            return boundingRectangleCalculator.GetRect();
        }

        /// <summary>
        /// Moves each edge outward by offset, so width and height each grow by twice offset. A
        /// negative offset shrinks the rectangle.
        /// </summary>
        public static void ExpandRectangle( ref TRect rect, int offset )
        {
            rect.Left -= offset;
            rect.Bottom -= offset;
            rect.Right += offset;
            rect.Top += offset;
        }

        /// <summary>
        /// Grows rect just enough to include the point. On a rectangle reset by ClearRect, the
        /// first point sets all four edges to that point.
        /// </summary>
        public static void ProcessPoint( ref TRect rect, TLocation point )
        {
            SetMin( ref rect.Left, point.X );
            SetMax( ref rect.Right, point.X );
            SetMin( ref rect.Bottom, point.Y );
            SetMax( ref rect.Top, point.Y );
        }

        /// <summary>
        /// Lowers a to b only when b is smaller. Together with SetMax, this is how every edge grows
        /// without ever shrinking.
        /// </summary>
        private static void SetMin( ref int a, int b )
        {
            if( b < a )
            {
                a = b;
            }
        }

        private static void SetMax( ref int a, int b )
        {
            if( b > a )
            {
                a = b;
            }
        }

        /// <summary>
        /// Unions other into rect edge by edge. Merging a rectangle still at the ClearRect
        /// sentinels changes nothing, because none of its edges beats the current ones.
        /// </summary>
        public static void ProcessRect( ref TRect rect, TRect other )
        {
            SetMin( ref rect.Left, other.Left );
            SetMax( ref rect.Right, other.Right );
            SetMin( ref rect.Bottom, other.Bottom );
            SetMax( ref rect.Top, other.Top );
        }

        /// <summary>
        /// Sets the empty sentinel: Left and Bottom at Int32.MaxValue, Right and Top at
        /// Int32.MinValue. This inverted rectangle is replaced by any real point, and IsEmpty
        /// checks for exactly these four values.
        /// </summary>
        public static void ClearRect( out TRect rect )
        {
            rect.Left = Int32.MaxValue;
            rect.Bottom = Int32.MaxValue;
            rect.Top = Int32.MinValue;
            rect.Right = Int32.MinValue;
        }

        /// <summary>
        /// Runs one object with a temporary processTexts value and then restores the instance
        /// setting, so the override affects only this call.
        /// </summary>
        public void ProcessObject( ISchDataGraphicalObject dataObject, bool processTexts )
        {
            bool bak = this.processTexts;
            this.processTexts = processTexts;
            ProcessObject( dataObject );
            this.processTexts = bak;
        }

        /// <summary>
        /// Only the first matching case runs, so case order decides the handling of objects that
        /// implement several of these interfaces; the rectangular entry container is tried first
        /// and the component last. A null object, or one matching no case, leaves the rectangle
        /// unchanged.
        /// </summary>
        public void ProcessObject( ISchDataGraphicalObject dataObject )
        {
            switch( dataObject )
            {
                case ISchDataRectangularEntryContainer dataRectContainer:
                    {
                        ProcessRectangularContainer( dataRectContainer );
                        break;
                    }
                case ISchDataRectangle dataRect:
                    {
                        ProcessRectangle( dataRect );
                        break;
                    }
                case ISchDataLine dataLine:
                    {
                        ProcessLine( dataLine );
                        break;
                    }
                case ISchDataEllipse dataEllipse:
                    {
                        ProcessEllipse( dataEllipse );
                        break;
                    }
                case ISchDataArc dataArc:
                    {
                        ProcessArc( dataArc );
                        break;
                    }
                case ISchDataPin dataPin:
                    {
                        ProcessPin( dataPin );
                        break;
                    }
                case ISchDataPolygon dataPolygon:
                    {
                        ProcessPolygon( dataPolygon );
                        break;
                    }
                case ISchDataPort dataPort:
                    {
                        ProcessPort( dataPort );
                        break;
                    }
                case ISchDataPower dataPower:
                    {
                        ProcessPower( dataPower );
                        break;
                    }
                case ISchDataLabel dataLabel:
                    {
                        ProcessLabel( dataLabel );
                        break;
                    }
                case ISchDataComponent dataComponent:
                    {
                        ProcessComponent( dataComponent );
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds the object's location and then pushes every edge out by 500000. If the rectangle
        /// already held other objects, the whole rectangle widens, not just the area around this
        /// point. For location (10,20) on an empty rectangle, the result is Left -499990, Right
        /// 500010, Bottom -499980, Top 500020.
        /// </summary>
        public void AddInPointRect( ISchDataGraphicalObject dataObject )
        {
            ProcessPoint( dataObject.GetLocation() );
            Expand( 500000 );
        }

        public TRect GetRect()
        {
            return rect;
        }

        public void Reset()
        {
            ClearRect( out rect );
        }

        /// <summary>
        /// True only while all four edges still hold the ClearRect sentinels.
        /// </summary>
        public bool IsEmpty()
        {
            return rect.Left == Int32.MaxValue && rect.Bottom == Int32.MaxValue && rect.Top == Int32.MinValue && rect.Right == Int32.MinValue;
        }

        public void MoveBy( int dx, int dy )
        {
            // The sentinels are left untouched because shifting them would make IsEmpty return
            // false and could wrap past the Int32 limits.
            if( !IsEmpty() )
            {
                MoveRect( ref rect, dx, dy );
            }
        }

        private void Expand( int offset )
        {
            rect.Left -= offset;
            rect.Bottom -= offset;
            rect.Right += offset;
            rect.Top += offset;
        }

        private void ProcessPoint( TLocation point )
        {
            SetMin( ref rect.Left, point.X );
            SetMax( ref rect.Right, point.X );
            SetMin( ref rect.Bottom, point.Y );
            SetMax( ref rect.Top, point.Y );
        }

        private void GetPowerObjectDimensions( TPowerObjectStyle style, out int xsize, out int ysize )
        {
            // The base unit is 100000, scaled per style. For example, ePowerGndPower gives 1,000,000
            // × 400,000. Unlisted styles fall back to 10 × 10.
            xsize = 100000;
            ysize = 100000;
            switch( style )
            {
                case TPowerObjectStyle.ePowerArrow:
                case TPowerObjectStyle.ePowerBar:
                case TPowerObjectStyle.ePowerGndSignal:
                    {
                        xsize *= 10;
                        ysize *= 3;
                        break;
                    }
                case TPowerObjectStyle.ePowerCircle:
                    {
                        xsize *= 10;
                        ysize *= 5;
                        break;
                    }
                case TPowerObjectStyle.ePowerGndPower:
                    {
                        xsize *= 10;
                        ysize *= 4;
                        break;
                    }
                case TPowerObjectStyle.eGOSTPowerBar:
                case TPowerObjectStyle.ePowerGostIEC:
                    {
                        xsize *= 20;
                        ysize *= 10;
                        break;
                    }
                case TPowerObjectStyle.eGOSTPowerArrow:
                    {
                        xsize *= 20;
                        ysize *= 15;
                        break;
                    }
                case TPowerObjectStyle.eGOSTPowerGndEarth:
                    {
                        xsize *= 26;
                        ysize *= 16;
                        break;
                    }
                case TPowerObjectStyle.ePowerGostEarthPowerGround:
                    {
                        xsize *= 30;
                        ysize *= 16;
                        break;
                    }
                case TPowerObjectStyle.eGOSTPowerGndPower:
                    {
                        xsize *= 20;
                        ysize *= 16;
                        break;
                    }
                default:
                    {
                        xsize = 10;
                        ysize = 10;
                        break;
                    }
            }
        }

        /// <summary>
        /// Width is the symbol's length along its orientation, and height is applied as a
        /// half-extent on both sides of it. For eRotate0, a style sized 1,000,000 by 500,000 at
        /// (0,0) covers Left 0, Right 1,000,000, Bottom -500,000, Top 500,000. eRotate90 swaps the
        /// roles so the symbol runs upward from the location, eRotate180 runs leftward and
        /// eRotate270 runs downward.
        /// </summary>
        private void ProcessPower( ISchDataPower power )
        {
            TLocation powerLocation = power.GetLocation();
            GetPowerObjectDimensions( power.GetStyle(), out int width, out int height );

            switch( power.GetOrientation() )
            {
                case TRotationBy90.eRotate0:
                    {
                        SetMin( ref rect.Left, powerLocation.X );
                        SetMax( ref rect.Right, powerLocation.X + width );
                        SetMin( ref rect.Bottom, powerLocation.Y - height );
                        SetMax( ref rect.Top, powerLocation.Y + height );
                        break;
                    }
                case TRotationBy90.eRotate90:
                    {
                        SetMin( ref rect.Left, powerLocation.X - height );
                        SetMax( ref rect.Right, powerLocation.X + height );
                        SetMin( ref rect.Bottom, powerLocation.Y );
                        SetMax( ref rect.Top, powerLocation.Y + width );
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        SetMin( ref rect.Left, powerLocation.X - width );
                        SetMax( ref rect.Right, powerLocation.X );
                        SetMin( ref rect.Bottom, powerLocation.Y - height );
                        SetMax( ref rect.Top, powerLocation.Y + height );
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        SetMin( ref rect.Left, powerLocation.X - height );
                        SetMax( ref rect.Right, powerLocation.X + height );
                        SetMin( ref rect.Bottom, powerLocation.Y - width );
                        SetMax( ref rect.Top, powerLocation.Y );
                        break;
                    }
            }
            // The net name text is added only when texts are enabled and the power object shows
            // its net name.
            if( processTexts && power.GetShowNetName() )
            {
                ProcessPowerLabel( power );
            }
        }

        private void ProcessPort( ISchDataPort port )
        {
            TLocation point = port.GetLocation();
            // This relies on the enum order: every style from ePortLeftRight onward is treated as
            // vertical.
            bool vertical = port.GetStyle() >= TPortArrowStyle.ePortLeftRight;
            int width = port.GetWidth();
            // Half the height, truncated by integer division, is applied on each side across the
            // port, so a height of 101 gives 50 per side. The width runs right from the location,
            // or upward when vertical.
            int h = port.GetHeight() / 2;
            if( vertical )
            {
                SetMin( ref rect.Left, point.X - h );
                SetMax( ref rect.Right, point.X + h );
                SetMin( ref rect.Bottom, point.Y );
                SetMax( ref rect.Top, point.Y + width );
            }
            else
            {
                SetMin( ref rect.Left, point.X );
                SetMax( ref rect.Right, point.X + width );
                SetMin( ref rect.Bottom, point.Y - h );
                SetMax( ref rect.Top, point.Y + h );
            }
        }

        /// <summary>
        /// Starts from a zero-size rectangle at the pin location and stretches it by the pin length
        /// in the orientation's direction. For a pin at (1000,0) with length 3000 and eRotate180,
        /// Left becomes -2000 and Right stays 1000. With inflatePins, every edge then moves out by
        /// PinTipSize, giving Left -202000, Right 201000, Bottom -200000, Top 200000.
        /// </summary>
        private void ProcessPin( ISchDataPin pin )
        {
            TLocation point = pin.GetLocation();
            TRect pinRect;
            pinRect.Left = pinRect.Right = point.X;
            pinRect.Top = pinRect.Bottom = point.Y;
            int pinLength = pin.GetPinLength();
            switch( pin.GetOrientation() )
            {
                case TRotationBy90.eRotate0:
                    {
                        pinLength += point.X;
                        // SetMax keeps the location as the edge if the length is negative.
                        SetMax( ref pinRect.Right, pinLength );
                        break;
                    }
                case TRotationBy90.eRotate90:
                    {
                        pinLength += point.Y;
                        SetMax( ref pinRect.Top, pinLength );
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        pinLength = point.X - pinLength;
                        SetMin( ref pinRect.Left, pinLength );
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        pinLength = point.Y - pinLength;
                        SetMin( ref pinRect.Bottom, pinLength );
                        break;
                    }
            }
            if( inflatePins )
            {
                ExpandRectangle( ref pinRect, PinTipSize );
            }
            // The pin is built in its own rectangle so that the PinTipSize inflation applies to
            // this pin alone before the union.
            ProcessRect( ref rect, pinRect );
        }

        /// <summary>
        /// Children are processed first, then the designator and comment labels. ProcessLabel
        /// ignores those labels when texts are off or a label is null.
        /// </summary>
        private void ProcessComponent( ISchDataComponent component )
        {
            ProcessContainer( component );
            ProcessLabel( component.GetDesignator() );
            ProcessLabel( component.GetComment() );
        }

        private void ProcessContainer( ISchDataContainer container )
        {
            // Children that are not graphical objects become null through as and fall through to
            // ProcessObject's default case.
            for( int i = 0, count = container.Count(); i < count; i++ )
            {
                ProcessObject( container.GetAt( i ) as ISchDataGraphicalObject );
            }
        }

        /// <summary>
        /// Merges the location and the corner. Because the rectangle takes their min and max, the
        /// corner may lie on either side of the location.
        /// </summary>
        private void ProcessLine( ISchDataLine line )
        {
            ProcessPoint( line.GetLocation() );
            ProcessPoint( line.GetCorner() );
        }

        private void ProcessRectangle( ISchDataRectangle rectangle )
        {
            ProcessPoint( rectangle.GetLocation() );
            ProcessPoint( rectangle.GetCorner() );
        }

        /// <summary>
        /// Returns the unsigned angular distance in degrees, reduced below 360 and folded into 0 to
        /// 180. For 350 and 10, the raw difference of 340 folds to 20.
        /// </summary>
        private double AngleDifference( double angle1, double angle2 )
        {
            double dif = angle1 - angle2;
            if( dif < 0 )
            {
                dif = -dif;
            }
            while( dif >= 360 )
            {
                dif -= 360;
            }
            if( dif > 180 )
            {
                dif = 360 - dif;
            }
            return dif;
        }

        /// <summary>
        /// True when angle lies within begAngle..endAngle. It is also true when ProcessArc has
        /// shifted begAngle below zero and angle minus 360 is still at or after begAngle. With
        /// begAngle -100 (originally 260), the axis angle 270 matches through the second clause
        /// because 270 - 360 = -90.
        /// </summary>
        private bool AngleBetween( double begAngle, double endAngle, double angle )
        {
            return begAngle <= angle && endAngle >= angle || begAngle < 0 && begAngle <= angle - 360;
        }

        /// <summary>
        /// Gives the arc's extent from its center along the axis at angle. That is the full radius
        /// r1 when the axis direction lies inside the sweep, and otherwise a projection of the
        /// nearer end point. For a circle of radius 1000 spanning 30 to 60 degrees, the 0 axis gets
        /// delta 30 and returns about 866. The 180 axis gets delta 120 and returns about -500, so
        /// ProcessArc sets Left near X + 500.
        /// </summary>
        private int GetArcBoundaryDistance( double begAngle, double endAngle, double angle, double r1, double r2 )
        {
            if( AngleBetween( begAngle, endAngle, angle ) )
            {
                return (int)r1;
            }
            double delta = Math.Min( AngleDifference( endAngle, angle ), AngleDifference( angle, begAngle ) );
            // Within one degree of 90 the tangent below grows without bound, so the projection is
            // taken as zero directly.
            if( AngleDifference( delta, 90 ) < 1 )
            {
                return 0;
            }

            double rad = delta * Math.PI / 180;
            // When r1 equals r2, this reduces to cs1 = |cos delta| and w = r1 |cos delta|.
            // Otherwise the tangent is scaled by r1 / r2 before the cosine is recovered.
            double s1 = Math.Tan( rad ) * r1 / r2;
            // cos
            double cs1 = 1 / Math.Sqrt( 1 + s1 * s1 );
            double w = r1 * cs1;
            // w is never negative at this point, so the sign flips exactly when delta exceeds 90.
            // That places the end point behind the center along the axis, and the int cast then
            // truncates toward zero.
            if( ( delta > 90 ) != ( w < 0 ) )
            {
                w = -w;
            }
            return (int)w;
        }

        /// <summary>
        /// Finds each side by calling GetArcBoundaryDistance for the axis directions 0, 90, 180 and
        /// 270. The vertical calls swap the radii so that the secondary radius applies along Y, and
        /// an arc that is not elliptical uses its one radius for both.
        /// </summary>
        private void ProcessArc( ISchDataArc arc )
        {
            TLocation point = arc.GetLocation();
            double begAngle = arc.GetStartAngle();
            double endAngle = arc.GetEndAngle();
            int r1 = arc.GetRadius();
            int r2 = arc is ISchDataEllipticalArc arcEllipse ? arcEllipse.GetSecondaryRadius() : r1;

            // A sweep crossing 0 degrees, such as 300 to 60, becomes -60 to 60, so that begAngle
            // <= endAngle holds for AngleBetween.
            if( begAngle > endAngle )
            {
                begAngle -= 360;
            }

            // A side is computed only if the rectangle does not already reach the full radius in
            // that direction. On an empty rectangle, all four sides are computed.
            if( rect.Right < point.X + r1 )
            {
                int arcRightLocation = GetArcBoundaryDistance( begAngle, endAngle, 0, r1, r2 );
                SetMax( ref rect.Right, point.X + arcRightLocation );
            }

            if( rect.Top < point.Y + r2 )
            {
                int arcTopLocation = GetArcBoundaryDistance( begAngle, endAngle, 90, r2, r1 );
                SetMax( ref rect.Top, point.Y + arcTopLocation );
            }

            if( rect.Left > point.X - r1 )
            {
                int arcLeftLocation = GetArcBoundaryDistance( begAngle, endAngle, 180, r1, r2 );
                SetMin( ref rect.Left, point.X - arcLeftLocation );
            }

            if( rect.Bottom > point.Y - r2 )
            {
                int arcBottomLocation = GetArcBoundaryDistance( begAngle, endAngle, 270, r2, r1 );
                SetMin( ref rect.Bottom, point.Y - arcBottomLocation );
            }
        }

        /// <summary>
        /// The bounds are axis-aligned: the primary radius spans X and the secondary radius spans Y
        /// around the location.
        /// </summary>
        private void ProcessEllipse( ISchDataEllipse ellipse )
        {
            TLocation point = ellipse.GetLocation();
            int r1 = ellipse.GetRadius();
            int r2 = ellipse.GetSecondaryRadius();
            SetMin( ref rect.Left, point.X - r1 );
            SetMax( ref rect.Right, point.X + r1 );
            SetMin( ref rect.Bottom, point.Y - r2 );
            SetMax( ref rect.Top, point.Y + r2 );
        }

        /// <summary>
        /// Vertex indices are 1-based, and a polygon with no vertices leaves the rectangle
        /// unchanged.
        /// </summary>
        private void ProcessPolygon( ISchDataPolygon polygon )
        {
            SchDataModel.ISchDataVertices vertices = polygon.GetVertices();
            int count = vertices.Count();
            if( count == 0 )
            {
                return;
            }
            // The vertices go into a separate rectangle so that the line-width offset widens only
            // this polygon before the union.
            ClearRect( out TRect polygonRect );

            for( int i = 1; i <= count; i++ )
            {
                ProcessPoint( ref polygonRect, vertices.GetLocation( i ) );
            }

            if( considerPolygonsLineWidth )
            {
                Rt_Schematic.TSize size = polygon.GetLineWidth();
                // Buses and other polygons look up the offset in different tables, both indexed by
                // the line width value.
                int offset = polygon is ISchDataBus ? RtSchematicExt.BusLineWidthArray[ (int)size ] : RtSchematicExt.LineWidthArray[ (int)size ];
                ExpandRectangle( ref polygonRect, offset );
            }
            ProcessRect( ref rect, polygonRect );
        }

        /// <summary>
        /// Translates all four edges. ProcessLabel and ProcessPowerLabel first shape a rectangle
        /// around the origin and then move it to the object's location with this.
        /// </summary>
        private void MoveRect( ref TRect rect, int dx, int dy )
        {
            rect.Left += dx;
            rect.Right += dx;
            rect.Bottom += dy;
            rect.Top += dy;
        }

        /// <summary>
        /// Rotates the rectangle about the origin in 90-degree steps; eRotate90 maps (x, y) to (-y,
        /// x). For example, Left 0, Right 10, Bottom 0, Top 5 becomes Left -5, Right 0, Bottom 0,
        /// Top 10. saved keeps the original Left because that edge is overwritten first.
        /// </summary>
        private void RotateRect( ref TRect rect, TRotationBy90 orientation )
        {
            int saved = rect.Left;
            switch( orientation )
            {
                case TRotationBy90.eRotate0:
                    break;
                case TRotationBy90.eRotate90:
                    {
                        rect.Left = -rect.Top;
                        rect.Top = rect.Right;
                        rect.Right = -rect.Bottom;
                        rect.Bottom = saved;
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        rect.Left = -rect.Right;
                        rect.Right = -saved;
                        // Top is overwritten next, so saved is reused to hold it.
                        saved = rect.Top;
                        rect.Top = -rect.Bottom;
                        rect.Bottom = -saved;
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        rect.Left = rect.Bottom;
                        rect.Bottom = -rect.Right;
                        rect.Right = rect.Top;
                        rect.Top = -saved;
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads the justification's numeric value as a row and a column. Values below 3, below 6
        /// and from 6 put the bottom edge, the middle or the top edge on the origin. The value
        /// modulo 3 being 0, 1 or 2 puts the left edge, the middle or the right edge there. The
        /// size is kept, so value 4 with width 800 and height 1000 gives Left -400, Right 400,
        /// Bottom -500, Top 500.
        /// </summary>
        private void JustifyRect( ref TRect rect, TTextJustification justification )
        {
            int just_c = (int)justification;
            int just_x = just_c % 3;
            int width = rect.Right - rect.Left;
            int height = rect.Top - rect.Bottom;

            if( just_c < 3 )
            {
                rect.Bottom = 0;
            }
            else if( just_c < 6 )
            {
                rect.Bottom = -height / 2;
            }
            else
            {
                rect.Bottom = -height;
            }

            if( just_x == 0 )
            {
                rect.Left = 0;
            }
            else if( just_x == 1 )
            {
                rect.Left = -width / 2;
            }
            else
            {
                rect.Left = -width;
            }
            rect.Top = rect.Bottom + height;
            rect.Right = rect.Left + width;
        }

        /// <summary>
        /// Estimates the text size from its character count alone: a fixed height of 1,000,000 and
        /// 400,000 per character, so "VCC" is 1,200,000 wide. Callers check that the text is not
        /// null first.
        /// </summary>
        private void GetLabelWidthAndHeight( ISchDataLabel label, out int width, out int height )
        {
            string labelText = label.GetText();
            height = 1000000;
            width = 800000 * labelText.Length / 2;
        }

        /// <summary>
        /// Skips the label when texts are off, the label or its text is null, or it is a hidden
        /// complex text. Otherwise the estimated box is justified around the origin, rotated about
        /// that anchor and only then moved to the label's location. Moving it before rotating would
        /// turn it about the wrong point.
        /// </summary>
        private void ProcessLabel( ISchDataLabel label )
        {
            if( !processTexts || label is null || label.GetText() is null )
            {
                return;
            }
            if( label is ISchDataComplexText complexText && complexText.GetIsHidden() )
            {
                return;
            }

            GetLabelWidthAndHeight( label, out int width, out int height );
            TRect labelRect = new TRect() { Left = 0, Right = width, Bottom = 0, Top = height };
            TLocation location = label.GetLocation();
            JustifyRect( ref labelRect, label.GetJustification() );
            RotateRect( ref labelRect, label.GetOrientation() );
            MoveRect( ref labelRect, location.X, location.Y );
            ProcessRect( ref rect, labelRect );
        }

        /// <summary>
        /// Places the estimated net name relative to the symbol size instead of by justification.
        /// Horizontal orientations put it beside the far end with a 200000 gap, and vertical ones
        /// put it directly above or below. This method does not check processTexts; ProcessPower
        /// calls it only when texts are on.
        /// </summary>
        private void ProcessPowerLabel( ISchDataPower power )
        {
            if( power is null || power.GetText() is null )
            {
                return;
            }

            GetPowerObjectDimensions( power.GetStyle(), out int sizeX, out int sizeY );

            GetLabelWidthAndHeight( power, out int width, out int height );
            int halfWidth = width / 2;
            int halfHeight = height / 2;
            TRect textRect = new TRect();

            const int space = 200000;
            switch( power.GetOrientation() )
            {
                case TRotationBy90.eRotate0:
                    {
                        // For a style 1,000,000 long and text 1,200,000 wide, this gives Left
                        // 1,200,000 and Right 2,600,000 before the move. The space is also added
                        // past the end of the text.
                        textRect.Left = sizeX + space;
                        textRect.Right = textRect.Left + width + space;
                        textRect.Top = halfHeight;
                        textRect.Bottom = -halfHeight;
                        break;
                    }
                case TRotationBy90.eRotate90:
                    {
                        textRect.Left = -halfWidth;
                        textRect.Right = halfWidth;
                        textRect.Top = sizeX + height;
                        textRect.Bottom = sizeX;
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        textRect.Right = -sizeX - space;
                        textRect.Left = textRect.Right - width - space;
                        textRect.Top = halfHeight;
                        textRect.Bottom = -halfHeight;
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        textRect.Left = -halfWidth;
                        textRect.Right = halfWidth;
                        textRect.Top = -sizeX;
                        textRect.Bottom = -sizeX - height;
                        break;
                    }
            }
            TLocation location = power.GetLocation();
            MoveRect( ref textRect, location.X, location.Y );
            ProcessRect( ref rect, textRect );
        }

        /// <summary>
        /// Treats the location as the top-left corner, extending the box down by the Y size and
        /// right by the X size. Entries inside the container are not visited.
        /// </summary>
        private void ProcessRectangularContainer( ISchDataRectangularEntryContainer schData )
        {
            TLocation location = schData.GetLocation();
            ProcessPoint( ref rect, location );
            SetMin( ref rect.Bottom, location.Y - schData.GetYSize() );
            SetMax( ref rect.Right, location.X + schData.GetXSize() );
        }

        /// <summary>
        /// Margin added on every side of a pin's rectangle when inflatePins is set.
        /// </summary>
        private const int PinTipSize = 200000;

        /// <summary>
        /// Not readonly because the two-argument ProcessObject swaps it for a single call.
        /// </summary>
        private bool processTexts;
        private readonly bool considerPolygonsLineWidth;
        private readonly bool inflatePins;
        /// <summary>
        /// Running union of everything processed. It holds the ClearRect sentinels until the first
        /// merge.
        /// </summary>
        private TRect rect;


    }
}
