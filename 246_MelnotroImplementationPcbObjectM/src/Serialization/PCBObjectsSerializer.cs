/*
 * JSON serializer for the comparison model's board objects and point lists, called through COM
 * with strings passed as BSTRs. Deserializing a board object takes two passes: JsonHelper first
 * picks and creates an empty instance from its kind property, then Json.NET fills that instance.
 * The shared settings register converters so that interface-typed lists and geometry members can
 * be rebuilt as concrete classes.
 */
using RT_Comparison.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using Melnotro.Implementation.PcbObjectModel.Lists;

namespace Melnotro.Implementation.PcbObjectModel.Serialization
{
    class PCBObjectsSerializer : ICMP_PCBObjectsSerializer
    {
        /// <summary>
        /// A new settings object is built on every call. ReferenceLoopHandling.Error makes
        /// serializing an object graph that refers back to itself throw, rather than skip the
        /// reference.
        /// </summary>
        JsonSerializerSettings GetJsonSettings()
        {
            return new JsonSerializerSettings
            {
                Converters = new List<JsonConverter>
                {
                    new SegmentsGeometryConverter(typeof(ICMP_SegmentGeometryList), typeof(CMP_SegmentGeometryList)),
                    new PointListConverter(typeof(ICMP_PointList), typeof(CMP_PointList)),
                    // NOTE: JSON uses "open recursion" (i.e. the same methods is a part of its parsing and serialization behavior), so it's not that error-prone as it might seem at first while
                    // implementing recursive structures. Still, involving a converter guarantees that the recursion has stopped.
                    new InterfaceToObjectConverter(
                        Tuple.Create<Type, Type>(typeof(ICMP_CurvedPolygonGeometry), typeof(CMP_CurvedPolygonGeometry)),
                        Tuple.Create<Type, Type>(typeof(ICMP_CurvedContourGeometry), typeof(CMP_CurvedContourGeometry)),
                        Tuple.Create<Type, Type>(typeof(ICMP_PolygonGeometry), typeof(CMP_PolygonGeometry)),
                        Tuple.Create<Type, Type>(typeof(ICMP_ContourGeometry), typeof(CMP_ContourGeometry)),
                        Tuple.Create<Type, Type>(typeof(ICMP_ArcGeometry), typeof(CMP_ArcGeometry)))
                },
                ReferenceLoopHandling = ReferenceLoopHandling.Error
            };
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PCBObject Deserialize([In, MarshalAs(UnmanagedType.BStr)] string argJsonStr)
        {
            // The same string is parsed twice: once to choose the concrete type, and once to fill
            // it. An unknown kind throws before any data is read.
            var comparable = JsonHelper.CreateObjectFromJsonStr(argJsonStr);
            JsonConvert.PopulateObject(argJsonStr, comparable, GetJsonSettings());
            return comparable;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string Serialize([In, MarshalAs(UnmanagedType.Interface)] ICMP_PCBObject argObj)
        {
            return JsonConvert.SerializeObject(argObj, GetJsonSettings());
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PointList DeserializePointList([In, MarshalAs(UnmanagedType.BStr)] string argJsonStr)
        {
            // Uses default settings and reads a plain array of points. Each point is copied into a
            // new factory-made list in the same order.
            var result = JsonConvert.DeserializeObject<List<TCMP_Point>>(argJsonStr);
            var pointList = Factory.CreatePointList();
            foreach (var p in result)
                pointList.Add(p);
            return pointList;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string SerializePointList([In, MarshalAs(UnmanagedType.Interface)] ICMP_PointList argObj)
        {
            // Uses the same settings as Serialize, so the PointListConverter registered there
            // applies to the list.
            return JsonConvert.SerializeObject(argObj, GetJsonSettings());
        }
    }
}
