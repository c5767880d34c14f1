// Stands in for one object of the native host program's schematic editor (a document, library,
// component, wire, parameter, pin, port ...), as its host interface (Rt_Schematic.ISch_<kind>):
// it keeps what is set on it (SetState_X, read back by GetState_X or GetX; unset values read as empty),
// the objects added to it (iterated with an object-kind filter, on the first or all levels), its location as moved, and its
// designator and comment when it is a component, its name and file name when it is a sheet symbol (its eSheetName and
// eSheetFileName objects), a wire's vertices as locations. Saving a document writes its objects as text,
// one a line, indented under their owner.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Rt_Schematic;
using rt_basic;

namespace Host
{
    public sealed class HostSchObject
    {
        private static readonly Dictionary<Object, HostSchObject> ByProxy = new Dictionary<Object, HostSchObject>(new SameObject());

        private readonly Dictionary<String, Object> state = new Dictionary<String, Object>(StringComparer.Ordinal);

        public HostSchObject(TObjectId id, params Type[] more)
        {
            Id = id;
            Proxy = HostObject.Of(InterfaceOf(id), new Dictionary<String, Func<Object[], Object>>(), Answer, more);
            ByProxy[Proxy] = this;
            if (id == TObjectId.eSchComponent)
            {
                Children.Add(new HostSchObject(TObjectId.eDesignator));
                var comment = new HostSchObject(TObjectId.eParameter);
                comment.state["Name"] = "Comment";
                Children.Add(comment);
            }
        }

        public TObjectId Id { get; }

        /// <summary>The object as the plug-ins see it (its host interface).</summary>
        public Object Proxy { get; }

        public List<HostSchObject> Children { get; } = new List<HostSchObject>();

        public static HostSchObject Of(Object proxy) => proxy != null && ByProxy.TryGetValue(proxy, out var o) ? o : null;

        public Object Get(String name) => state.TryGetValue(name, out var value) ? value : null;

        public void Set(String name, Object value) => state[name] = value;

        // The host interface of a kind: Rt_Schematic.ISch_<kind without its e>, a component ISch_Component.
        private static Type InterfaceOf(TObjectId id)
        {
            var name = id == TObjectId.eSchComponent ? "Component" : id.ToString().Substring(1);
            return typeof(ISch_BasicContainer).Assembly.GetType("Rt_Schematic.ISch_" + name) ?? typeof(ISch_GraphicalObject);
        }

        private Object Answer(MethodInfo method, Object[] args)
        {
            var name = method.Name;
            switch (name)
            {
                case "GetState_ObjectId":
                    return Id;
                case "AddSchObject":
                case "AddAndPositionSchObject":
                case "AddSchComponent":
                    Children.Add(Of(args[0]));
                    return null;
                case "SchIterator_Create":
                case "SchLibIterator_Create":
                    return Iterator(Children.ToList(), Descendants().ToList());
                case "SchIterator_Destroy":
                    args[0] = null;
                    return null;
                case "AddSchImplementation":
                    var implementation = new HostSchObject(TObjectId.eImplementation);
                    Children.Add(implementation);
                    return implementation.Proxy;
                case "GetState_ImplementationCurrentByModelType":
                    // The component's current implementation of the model type (SetState_ModelType, SetState_IsCurrent).
                    return Children.FirstOrDefault(c => c.Id == TObjectId.eImplementation && Equals(c.Get("ModelType"), args[0]) && Equals(c.Get("IsCurrent"), true))?.Proxy;
                case "GetState_SchParameterByName":
                    // An object's parameter by name (any case); none: null.
                    return Children.FirstOrDefault(c => c.Id == TObjectId.eParameter && String.Equals(c.Get("Name") as String, (String)args[0], StringComparison.OrdinalIgnoreCase))?.Proxy;
                case "GetState_SchDesignator":
                    return Children.First(c => c.Id == TObjectId.eDesignator).Proxy;
                case "FullPartDesignator":
                    // The stand-in's components have one part: its designator is the designator's text.
                    return Children.First(c => c.Id == TObjectId.eDesignator).Get("Text") as String ?? String.Empty;
                case "GetState_CalculatedValueString":
                    // A text has no expression to work out here: its value is its text.
                    return Get("Text") as String ?? String.Empty;
                case "GetState_SchSheetName":
                    return Children.FirstOrDefault(c => c.Id == TObjectId.eSheetName)?.Proxy;
                case "GetState_SchSheetFileName":
                    return Children.FirstOrDefault(c => c.Id == TObjectId.eSheetFileName)?.Proxy;
                case "GetState_SchComment":
                    return Children.First(c => c.Id == TObjectId.eParameter && (String)c.Get("Name") == "Comment").Proxy;
                case "SetState_Vertex":
                    state["Vertex" + args[0]] = args[1];
                    return null;
                case "GetState_Vertex":
                    return LocationOf("Vertex" + args[0]);
                case "MoveToXY":
                    state["Location"] = new TLocation { X = (Int32)args[0], Y = (Int32)args[1] };
                    return null;
                case "MoveByXY":
                    var at = state.TryGetValue("Location", out var location) ? (TLocation)location : new TLocation();
                    state["Location"] = new TLocation { X = at.X + (Int32)args[0], Y = at.Y + (Int32)args[1] };
                    return null;
                case "RotateBy90":
                    state["Rotation"] = args[1];
                    return null;
                case "Mirror":
                    state["Mirrored"] = true;
                    return null;
                case "Replicate":
                    return Copy().Proxy;
                case "BoundingRectangle":
                case "BoundingRectangle_Full":
                    return Bounds();
                case "SetState_xSizeySize":
                case "GraphicallyInvalidate":
                case "UpdateDocumentProperties":
                case "LockViewUpdate":
                case "UnLockViewUpdate":
                    return null;
            }
            if (name.StartsWith("SetState_", StringComparison.Ordinal) && args.Length == 1)
            {
                state[name.Substring("SetState_".Length)] = args[0];
                return null;
            }
            if (name.StartsWith("Get", StringComparison.Ordinal) && args.Length == 0)
            {
                // GetState_X and GetX read the same value X.
                if (state.TryGetValue(name.StartsWith("GetState_", StringComparison.Ordinal) ? name.Substring("GetState_".Length) : name.Substring(3), out var value))
                    return value is String text && method.ReturnType != typeof(String) && method.ReturnType != typeof(Object) ? FromText(text, method.ReturnType) : value;
                var type = method.ReturnType;
                return type == typeof(String) ? String.Empty : type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            throw new NotImplementedException($"{Proxy.GetType().Name} {Id}.{name}");
        }

        // The rectangle of the object's location and corner (a point when it has no corner).
        private Basic.TCoordRect Bounds()
        {
            // A location read from a file is kept as its text until it is read.
            TLocation At(Object value) => value is String text ? (TLocation)FromText(text, typeof(TLocation)) : (TLocation)value;
            var a = state.TryGetValue("Location", out var l) ? At(l) : new TLocation();
            var b = state.TryGetValue("Corner", out var c) ? At(c) : a;
            return new Basic.TCoordRect { Left = Math.Min(a.X, b.X), Bottom = Math.Min(a.Y, b.Y), Right = Math.Max(a.X, b.X), Top = Math.Max(a.Y, b.Y) };
        }

        private IEnumerable<HostSchObject> Descendants() => Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));

        /// <summary>An iterator over the objects of the first level, or of all levels when its depth says so.</summary>
        private static Object Iterator(List<HostSchObject> firstLevel, List<HostSchObject> allLevels)
        {
            var objects = firstLevel;
            var kinds = (TObjectId[])null;
            var next = 0;
            Func<Object> nextObject = () =>
            {
                while (next < objects.Count)
                {
                    var o = objects[next++];
                    if (kinds == null || kinds.Contains(o.Id))
                        return o.Proxy;
                }
                return null;
            };
            return HostObject.Of<ISch_Iterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["AddFilter_ObjectSet"] = a =>
                {
                    kinds = ((TObjectSet)a[0]).GetValues();
                    return null;
                },
                ["FirstSchObject"] = a =>
                {
                    next = 0;
                    return nextObject();
                },
                ["NextSchObject"] = a => nextObject(),
                // The stand-in's objects have one part and one display mode: these filters keep all.
                ["AddFilter_CurrentDisplayModePrimitives"] = a => null,
                ["AddFilter_CurrentPartPrimitives"] = a => null,
                ["SetState_IterationDepth"] = a =>
                {
                    objects = (TIterationDepth)a[0] == TIterationDepth.eIterateAllLevels ? allLevels : firstLevel;
                    return null;
                },
            });
        }

        /// <summary>A copy of the object with copies of its objects (a component placed from a library).</summary>
        public HostSchObject Copy()
        {
            var copy = new HostSchObject(Id);
            copy.Children.Clear();
            foreach (var pair in state)
                copy.state[pair.Key] = pair.Value;
            copy.Children.AddRange(Children.Select(c => c.Copy()));
            return copy;
        }

        /// <summary>
        /// The object's objects as a plain SVG picture (the host's SVG export of a sheet): a line from an object's location
        /// to its corner, else its text at its location, else a dot there; each in the colour set on it (the host's BGR).
        /// </summary>
        public String Svg()
        {
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            var svg = new StringBuilder("<svg xmlns=\"http://www.w3.org/2000/svg\">\n");
            foreach (var o in Descendants())
            {
                var colour = o.state.TryGetValue("Color", out var c) ? Convert.ToInt64(c, invariant) : 0;
                var fill = $"#{colour & 0xFF:x2}{(colour >> 8) & 0xFF:x2}{(colour >> 16) & 0xFF:x2}";
                var at = o.LocationOf("Location");
                if (o.state.ContainsKey("Corner"))
                {
                    var corner = o.LocationOf("Corner");
                    svg.AppendLine($"<line x1=\"{at.X}\" y1=\"{-at.Y}\" x2=\"{corner.X}\" y2=\"{-corner.Y}\" stroke=\"{fill}\"/>");
                }
                else if (o.state.TryGetValue("Text", out var text))
                    svg.AppendLine($"<text x=\"{at.X}\" y=\"{-at.Y}\" fill=\"{fill}\">{System.Security.SecurityElement.Escape(Convert.ToString(text, invariant))}</text>");
                else
                    svg.AppendLine($"<circle cx=\"{at.X}\" cy=\"{-at.Y}\" r=\"1\" fill=\"{fill}\"/>");
            }
            return svg.Append("</svg>\n").ToString();
        }

        private TLocation LocationOf(String key) => !state.TryGetValue(key, out var value) ? new TLocation()
            : value is TLocation location ? location : (TLocation)FromText(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), typeof(TLocation));

        /// <summary>An object from its line of text (Write): its kind, then Name=value pairs; values are kept as text until read.</summary>
        public static HostSchObject Parse(String line)
        {
            var fields = line.Split(' ');
            var o = new HostSchObject((TObjectId)Enum.Parse(typeof(TObjectId), fields[0]));
            o.Children.Clear();
            String key = null;
            foreach (var field in fields.Skip(1))
            {
                var equals = field.IndexOf('=');
                if (equals > 0)
                    o.state[key = field.Substring(0, equals)] = field.Substring(equals + 1).Replace("\\n", "\n");
                else if (key != null)
                    o.state[key] = o.state[key] + " " + field;
            }
            return o;
        }

        private static Object FromText(String text, Type type)
        {
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            if (type == typeof(TLocation))
            {
                var xy = text.Split(',');
                return new TLocation { X = Int32.Parse(xy[0], invariant), Y = Int32.Parse(xy[1], invariant) };
            }
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, invariant);
        }

        /// <summary>The object and its objects as text: its kind, then what was set on it, sorted by name.</summary>
        public void Write(StringBuilder text, String indent)
        {
            text.Append(indent).Append(Id);
            foreach (var pair in state.OrderBy(p => p.Key, StringComparer.Ordinal))
                text.Append(' ').Append(pair.Key).Append('=').Append(Text(pair.Value));
            text.AppendLine();
            foreach (var child in Children)
                child.Write(text, indent + "  ");
        }

        private static String Text(Object value) => value is TLocation l ? $"{l.X},{l.Y}" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Replace("\n", "\\n");

        // Proxies are told apart by reference: their own Equals and GetHashCode would be host calls.
        private sealed class SameObject : IEqualityComparer<Object>
        {
            public new Boolean Equals(Object x, Object y) => ReferenceEquals(x, y);

            public Int32 GetHashCode(Object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}
