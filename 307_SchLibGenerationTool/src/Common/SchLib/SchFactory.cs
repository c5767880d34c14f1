namespace SchLibGenerationTool.Common.SchLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DXP;
    using SCH;

    using SchLibGenerationTool.Model;

    using Pin = SchLibGenerationTool.Model.Pin;

    /// <summary>
    /// Implements <see cref="SchFactory"/> class.
    /// </summary>
    public class SchFactory
    {
        /// <summary>
        /// Is the template of library name.
        /// </summary>
        private const string ComponentNameTemplate = "Component_{0}";

        /// <summary>
        /// Is the server.
        /// </summary>
        private readonly ISch_ServerInterface server;

        /// <summary>
        /// Is the custom font Id.
        /// </summary>
        private readonly int customFontId;

        /// <summary>
        /// Is the default pin length.
        /// </summary>
        private readonly int pinLength;

        /// <summary>
        /// Is the unit system.
        /// </summary>
        private readonly TUnitSystem unitSystem;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchFactory"/> class.
        /// </summary>
        /// <param name="server">Is the server.</param>
        /// <param name="unitSystem">Is the unit system.</param>
        public SchFactory(ISch_ServerInterface server, TUnitSystem unitSystem)
        {
            this.unitSystem = unitSystem;
            this.server = server;

            // A throwaway pin made from the current settings supplies the default font ID and pin
            // length; it is never added to a component.
            var pin = this.CreatrPin(unitSystem);

            this.customFontId = pin.GetState_Designator_CustomFontID();
            this.pinLength = pin.GetState_PinLength();
        }

        /// <summary>
        /// Creates the component of the schematic library.
        /// </summary>
        /// <returns>Component of the schematic library.</returns>
        public ISch_Component CreateComponent()
        {
            var result = (ISch_Component)this.server.SchObjectFactory(TObjectId.eSchComponent, TObjectCreationMode.eCreate_Default);
            // Part 1 and display mode 0 are later copied onto every pin and onto a new rectangle,
            // which ties them to this part.
            result.SetState_CurrentPartID(1);
            result.SetState_DisplayMode(0);

            return result;
        }

        /// <summary>
        /// Creates the pin of schematic library.
        /// </summary>
        /// <param name="pin">Is the pin entity.</param>
        /// <param name="engine">Is the calculated engine.</param>
        /// <returns>Pin of schematic library.</returns>
        public ISch_Pin CreatePin(Pin pin, CalcEngine engine)
        {
            if (pin == null)
            {
                throw new ArgumentNullException(nameof(pin));
            }

            if (engine == null)
            {
                throw new ArgumentNullException(nameof(engine));
            }

            var schPin = this.CreatrPin(this.unitSystem);

            // A pin the engine does not know is placed at the engine's shifted origin.
            var sp = engine.GetPinPosition(pin);
            schPin.SetState_Location(sp);

            // Orientation follows the side: right 0, top 90, left 180, bottom 270.
            schPin.SetState_Orientation(pin.Side.ConvertOrientation());
            schPin.SetState_Designator(pin.Designator);
            schPin.SetState_Description(pin.Description);
            schPin.SetState_Name(pin.DisplayName);

            schPin.SetState_Electrical(pin.ElectricalType);
            schPin.SetState_FunctionsFromName();

            return schPin;
        }

        /// <summary>
        /// Adds the component rectangle.
        /// </summary>
        /// <param name="component">Is the component of the schematic library.</param>
        /// <param name="engine">Is the calculated engine.</param>
        /// <returns>Rectangle.</returns>
        public ISch_Rectangle AddOrUpdateRect(ISch_Component component, CalcEngine engine)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            if (engine == null)
            {
                throw new ArgumentNullException(nameof(engine));
            }

            var needAdd = false;
            var rect = this.FindRect(component);
            rt_basic.TLocation sp;

            // A rectangle already owned by the current part is reused. Only its colours are reset,
            // taken from a fresh default rectangle that is never added.
            if (rect == null)
            {
                rect = this.SchObjectFactory<ISch_Rectangle>(TObjectId.eRectangle);
                needAdd = true;
            }
            else
            {
                var defRect = this.SchObjectFactory<ISch_Rectangle>(TObjectId.eRectangle);
                rect.SetState_AreaColor(defRect.GetState_AreaColor());
                rect.SetState_Color(defRect.GetState_Color());
            }

            // Location is the engine's top-left corner and Corner its bottom-right one.
            sp = engine.GetComponentStartPosition();
            rect.SetState_Location(sp);

            sp = engine.GetComponentEndPosition();
            rect.SetState_Corner(sp);

            // Only a new rectangle needs owner fields and adding; a reused one already has them.
            if (needAdd)
            {
                rect.SetState_OwnerPartId(component.GetState_CurrentPartID());
                rect.SetState_OwnerPartDisplayMode(component.GetState_DisplayMode());

                component.AddSchObject(rect);
            }

            return rect;
        }

        /// <summary>
        /// Gets the ID of the custom pin font.
        /// </summary>
        /// <returns>ID of the custom pin font.</returns>
        public int GetPinCustomFontId()
        {
            return this.customFontId;
        }

        /// <summary>
        /// Gets the length pins by default.
        /// </summary>
        /// <returns>Default pin length.</returns>
        public int GetPinLength()
        {
            return this.pinLength;
        }

        /// <summary>
        /// Creates the pin of schematic library.
        /// </summary>
        /// <param name="unitSystem">Is the unit system.</param>
        /// <returns>Pin of schematic library.</returns>
        private ISch_Pin CreatrPin(TUnitSystem unitSystem)
        {
            var result = this.SchObjectFactory<ISch_Pin>(TObjectId.ePin);
            return result;
        }

        /// <summary>
        /// Finds the rectangle.
        /// </summary>
        /// <param name="component">Is the component of the schematic library.</param>
        /// <returns>Rectangle.</returns>
        private ISch_Rectangle FindRect(ISch_Component component)
        {
            ISch_Rectangle result = null;

            component.ItemAction<ISch_Rectangle>(
                TObjectId.eRectangle,
                rect =>
                {
                    // Returning true stops the iteration, so the first matching rectangle wins.
                    if (rect != null && rect.GetState_OwnerPartId() == component.GetState_CurrentPartID())
                    {
                        result = rect;
                        return true;
                    }

                    return false;
                });

            return result;
        }

        /// <summary>
        /// Creates the contents for starting using SCH server.
        /// </summary>
        /// <typeparam name="T">Is the type of object.</typeparam>
        /// <param name="objectId">Is the object ID.</param>
        /// <returns>Not typed object from class <see cref="ISch_BasicContainer"/>.</returns>
        private T SchObjectFactory<T>(TObjectId objectId) where T : ISch_BasicContainer
        {
            // The cast throws InvalidCastException if the created object is not a T.
            return (T)this.server.SchObjectFactoryBySettings(objectId, this.unitSystem);
        }

        /// <summary>
        /// Generates the unique name a part of schematic library.
        /// </summary>
        /// <param name="lib">Is the schematic library.</param>
        /// <returns>Name of component.</returns>
        public string GenerateUniqueComponentName(ISch_Lib lib)
        {
            // Names are compared ignoring case, so "component_1" also blocks "Component_1".
            var schObjectList = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            var it = lib.SchLibIterator_Create();
            try
            {
                it.AddFilter_ObjectSet(new TObjectSet(new[] { TObjectId.eSchComponent }));
                var component = it.FirstSchObject() as ISch_Component;

                while (component != null)
                {
                    schObjectList.Add(component.GetState_LibReference());

                    component = it.NextSchObject() as ISch_Component;
                }
            }
            finally
            {
                // The iterator is destroyed even if the enumeration throws.
                lib.SchIterator_Destroy(ref it);
            }

            int n = 1;
            string name;
            // Tries Component_1, Component_2 and so on, returning the first free name. E.g. with
            // Component_1 and Component_2 taken it returns Component_3. The loop ends because the
            // set of existing names is finite.
            do
            {
                name = string.Format(ComponentNameTemplate, n++);
            }
            while (schObjectList.Contains(name));

            return name;
        }
    }
}
