/*
 * Label subtype for hyperlinks whose text setter preserves the URL. Instances come from Create,
 * which runs Init; the object id is eHyperlink.
 */
using Melnotro.Sch.DataModel.Common;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Document;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchHyperlink : SchLabel
    {
        #region Constructors and Destructor



        /// <summary>
        /// Initializes a new instance of the SchHyperlink class
        /// </summary>
        protected SchHyperlink(SchDataHyperlink dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Создание экземпляра класса
        /// </summary>
        public static SchHyperlink Create(SchDataHyperlink dataObject)
        {
            var result = new SchHyperlink(dataObject);

            result.Init();

            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHyperlink);
        }

        #endregion Constructors and Destructor

        #region Overrides

        /// <summary>
        /// Получить идентификатор объекта
        /// </summary>
        /// <returns></returns>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHyperlink;
        }

        public override void SetState_Text(string text)
        {
            // The URL is read before the text changes and written back afterwards, so setting text
            // leaves the URL as it was. Null text and a null URL are both stored as empty strings.
            string url = GetState_Url();
            base.SetState_Text(text ?? string.Empty);
            SetState_Url(url ?? string.Empty);
        }
        #endregion // Overrides
    }
}
