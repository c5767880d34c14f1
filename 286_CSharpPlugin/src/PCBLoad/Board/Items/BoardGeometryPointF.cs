using System.Collections.Generic;

using LibTessDotNet.Double;
using ClipperLib;
using ProtoBuf;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    /// класс контейнер для передачи внутри API, соответствует Point x,y из Melnotro API
    /// </summary>
    [ProtoContract]
    public class BoardGeometryPointF
    {
        [ProtoMember(1)]
        public float X
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public float Y
        {
            get;
            set;
        }

        /// <summary>
        /// Определяет направление обхода трех точек по знаку скалярного произведения
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static bool IsCW(BoardGeometryPointF p0, BoardGeometryPointF p1, BoardGeometryPointF p2)
        {
            // v1 is p0→p1 turned a quarter turn; its dot product with p0→p2 gives the turn sign.
            var v1 = new BoardGeometryPointF(p1.Y - p0.Y, p0.X - p1.X);  // Perpendicular vector
            var v2 = new BoardGeometryPointF(p2.X - p0.X, p2.Y - p0.Y);  // To next point

            var res = v1.X * v2.X + v1.Y * v2.Y;    // Dot product

            // Collinear points (dot product 0) return false.
            return res > 0;
        }

        public BoardGeometryPointF ()
        {
            this.X = 0;
            this.Y = 0;
        }

        public BoardGeometryPointF(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Внутренний метод для экспорта/импорта контуров из/в библиотеку контуров 
        /// LibTessDotNet используемую для перевода контуров в полигоны для GPU
        /// </summary>
        /// <param name="points"></param>
        public static List<ContourVertex> ToTessVertices(List<BoardGeometryPointF> points)
        {
            List<ContourVertex> ret = new List<ContourVertex>();

            foreach (BoardGeometryPointF p in points)
            {
                ret.Add(p.ToTessVertex());
            }

            return ret;
        }

        /// <summary>
        /// Внутренний метод для экспорта/импорта контуров из/в библиотеку контуров 
        /// Clipper используемую для работы с вложенными контурами заливок
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static List<IntPoint> ToIntVertices(List<BoardGeometryPointF> points)
        {
            List<IntPoint> ret = new List<IntPoint>();

            foreach (BoardGeometryPointF p in points)
            {
                ret.Add(p.ToIntVertex());
            }

            return ret;
        }

        /// <summary>
        /// Внутренний метод для экспорта/импорта контуров из/в библиотеку контуров 
        /// LibTessDotNet используемую для перевода контуров в полигоны для GPU
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static List<BoardGeometryPointF> FromTessVertices(ContourVertex[] points)
        {
            List<BoardGeometryPointF> ret = new List<BoardGeometryPointF>();

            foreach (var p in points)
            {
                ret.Add(new BoardGeometryPointF((float)p.Position.X, (float)p.Position.Y));
            };

            return ret;
        }

        /// <summary>
        /// Внутренний метод для экспорта/импорта контуров из/в библиотеку контуров 
        /// LibTessDotNet используемую для перевода контуров в полигоны для GPU
        /// </summary>
        /// <returns></returns>
        public ContourVertex ToTessVertex()
        {
            ContourVertex ret = new ContourVertex();
            // Widened from float to double; Z is fixed at 0 for a flat contour.
            ret.Position.X = this.X;
            ret.Position.Y = this.Y;
            ret.Position.Z = 0.0;

            return ret;
        }

        /// <summary>
        /// Внутренний метод для экспорта/импорта контуров из/в библиотеку контуров 
        /// Clipper используемую для работы с вложенными контурами заливок
        /// </summary>
        /// <returns></returns>
        public IntPoint ToIntVertex()
        {
            IntPoint ret = new IntPoint();
            // Truncated toward zero, so fractional coordinates are lost before Clipper works on
            // them.
            ret.X = (int)this.X;
            ret.Y = (int)this.Y;

            return ret;
        }
    }
}
