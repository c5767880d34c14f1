/*
 * Builds a STEP model of a small no-lead package with two, three or four rectangular pads.
 * CreateStepModel loads the parameters, sets the shared global transform to centre the body and
 * raise it to the standoff, and creates the assembly. It then adds a plain box body and the pads
 * chosen by PinCount, and exports the document. Each pad builder registers one shape, which
 * AddReferenceShape adds to the assembly several times at different offsets by composing the
 * global transform with a local shift. _assembly and _globalTransform are set in CreateStepModel,
 * so the private builders work only after it.
 */
using DXP;
using System.IO;

namespace ADFootprintModeler.Modeler
{
    internal class DFNModeler : ModelerBase, IModeler
    {
        /// <summary>
        /// Reset by each CreateStepModel call and composed into every placement, so the body and
        /// the pads share one origin.
        /// </summary>
        private readonly ADOCCWrapper.Transform _globalTransform;
        private ADOCCWrapper.OCCShape _assembly;
        private readonly DFNPModelDefinition _modelDefinition;
        /// <summary>
        /// Extra pad height above the standoff, so each pad reaches slightly into the body instead
        /// of only touching it.
        /// </summary>
        private double _minPinThickness = 0.01;

        public DFNModeler()
        {
            _globalTransform = new ADOCCWrapper.Transform();
            _modelDefinition = new DFNPModelDefinition();
        }

        public bool CreateStepModel(string parameter, string fileName)
        {
            if (!_modelDefinition.LoadModelParameters(parameter))
            {
                return false;
            }
            // Z is raised to StandoffHeight here, so the body box can start at z 0; e.g. width 2,
            // length 3 and standoff 0.05 give (-1, -1.5, 0.05).
            _globalTransform.SetTranslate(new ADOCCWrapper.Vec3D(-_modelDefinition.BodyWidth / 2.0, -_modelDefinition.BodyLength / 2.0, _modelDefinition.StandoffHeight));
            _assembly = m_document.CreateAssembly(Path.GetFileName(fileName));
            CreateBody();
            CreateLeaders();
            return m_document.ExportToStep(fileName);
        }
        //****************************************
        //Create Body
        //****************************************
        private void CreateBody()
        {
            ADOCCWrapper.OCCShape occShape = m_shapeManager.CreateBox(_modelDefinition.BodyWidth, _modelDefinition.BodyLength, _modelDefinition.Height - _modelDefinition.StandoffHeight);
            m_document.AddShape(occShape);
            m_document.SetShapeName(occShape, "Body");
            m_document.SetShapeColor(occShape, 0.2, 0.2, 0.2);
            m_document.AddShape(_assembly, occShape, _globalTransform);
        }
        //****************************************
        //Create pin
        //****************************************
        private ADOCCWrapper.OCCShape CreateSmalPin()
        {
            // Small pads are LeadLentgh1 by LeadWidth1 and are 0.01 taller than the standoff.
            ADOCCWrapper.OCCShape occShape = m_shapeManager.CreateBox(_modelDefinition.LeadLentgh1, _modelDefinition.LeadWidth1, _modelDefinition.StandoffHeight + _minPinThickness);
            m_document.AddShape(occShape);
            m_document.SetShapeName(occShape, "smallPine");
            m_document.SetShapeColor(occShape, 0.8, 0.8, 0.8);
            return occShape;
        }

        private ADOCCWrapper.OCCShape CreateBigPin()
        {
            // Big pads use the second length and width pair, with the same height as the small
            // pads.
            ADOCCWrapper.OCCShape occShape = m_shapeManager.CreateBox(_modelDefinition.LeadLentgh2, _modelDefinition.LeadWidth2, _modelDefinition.StandoffHeight + _minPinThickness);
            m_document.AddShape(occShape);
            m_document.SetShapeName(occShape, "bigPin");
            m_document.SetShapeColor(occShape, 0.8, 0.8, 0.8);
            return occShape;
        }

        private void CreateLeaders()
        {
            // Any PinCount other than 2, 3 or 4 adds no pads, but the body is still exported.
            switch (_modelDefinition.PinCount)
            {
                case 2:
                    CreatTwoLeaders();
                    break;
                case 3:
                    CreateThreeLeaders();
                    break;
                case 4:
                    CreateFourLeaders();
                    break;
                default:
                    break;
            }
        }


        private void CreateFourLeaders()
        {
            // One small pad shape is shared by all four placements.
            ADOCCWrapper.OCCShape body = CreateSmalPin();
            SetPairPinsAtTop(body);
            SetPairPinsAtBottom(body);
        }
        private void CreateThreeLeaders()
        {
            // Three pads: one big pad at the top position and a small pair at the bottom.
            SetTopPin(CreateBigPin());
            SetPairPinsAtBottom(CreateSmalPin());
        }


        private void CreatTwoLeaders()
        {
            // Two pads reuse the same big shape at the bottom and top positions.
            var body = CreateBigPin();
            SetBottomPin(body);
            SetTopPin(body);
        }

        private void SetPairPinsAtTop(ADOCCWrapper.OCCShape body)
        {
            // E.g. BodyWidth 2, Pitch1 0.65, Pitch2 0.3 and LeadLentgh2 0.4 give X = 1 + 0.65 -
            // 0.3 - 0.2 = 1.15.
            double xOffset = _modelDefinition.BodyWidth / 2.0 + _modelDefinition.Pitch1 - _modelDefinition.Pitch2 - _modelDefinition.LeadLentgh2 / 2.0;
            // E.g. BodyLength 3, Pitch 1 and LeadWidth1 0.3 give Y 0.85, and Y 1.85 for the second
            // pad, so the pad centres at 1.0 and 2.0 sit symmetrically about the body centre at
            // 1.5.
            double yOffset = _modelDefinition.BodyLength / 2.0 - _modelDefinition.Pitch / 2.0 - _modelDefinition.LeadWidth1 / 2.0;
            AddReferenceShape(xOffset, yOffset, body);

            // Add a matching pin pair below
            yOffset = _modelDefinition.BodyLength / 2.0 + _modelDefinition.Pitch / 2.0 - _modelDefinition.LeadWidth1 / 2.0;
            AddReferenceShape(xOffset, yOffset, body);
        }
        private void SetPairPinsAtBottom(ADOCCWrapper.OCCShape body)
        {
            // Add pins for bottom half
            double xOffset = _modelDefinition.BodyWidth / 2.0 - _modelDefinition.Pitch1 + _modelDefinition.Pitch2 - _modelDefinition.LeadLentgh2 / 2.0;
            double yOffset = _modelDefinition.BodyLength / 2.0 - _modelDefinition.Pitch / 2.0 - _modelDefinition.LeadWidth1 / 2.0;
            AddReferenceShape(xOffset, yOffset, body);

            // Add a matching pin pair below
            yOffset = _modelDefinition.BodyLength / 2.0 + _modelDefinition.Pitch / 2.0 - _modelDefinition.LeadWidth1 / 2.0;
            AddReferenceShape(xOffset, yOffset, body);
        }

        private void SetTopPin(ADOCCWrapper.OCCShape body)
        {
            // xOffset is computed from BodyLength and LeadWidth2 but is passed as the Y argument,
            // and yOffset becomes X; e.g. BodyLength 3 and LeadWidth2 0.5 give Y 1.25, so the pad
            // spans 1.25..1.75 around the centre.
            double xOffset = (_modelDefinition.BodyLength - _modelDefinition.LeadWidth2) / 2.0;
            double yOffset = _modelDefinition.BodyWidth / 2.0 + (_modelDefinition.Pitch2 - _modelDefinition.LeadLentgh2 / 2.0);
            AddReferenceShape(yOffset, xOffset, body);
        }
        private void SetBottomPin(ADOCCWrapper.OCCShape body)
        {
            // Add pins to bottom
            double xOffset = (_modelDefinition.BodyLength - _modelDefinition.LeadWidth2) / 2.0;
            // With BodyWidth 2, Pitch2 0.3 and LeadLentgh2 0.4 this gives X = 1 - 0.5 = 0.5,
            // against 1.1 for the top pin.
            double yOffset = _modelDefinition.BodyWidth / 2.0 - (_modelDefinition.Pitch2 + _modelDefinition.LeadLentgh2 / 2.0);
            AddReferenceShape(yOffset, xOffset, body);
        }


        /// <summary>
        /// A new transform is built per call: the global translation, then the local (x, y) shift
        /// and a drop of standoff plus a third of _minPinThickness; e.g. standoff 0.05 puts the pad
        /// bottom near -0.0033 and its top near 0.0567, which is inside the body that starts at
        /// 0.05.
        /// </summary>
        private void AddReferenceShape(double xOffset, double yOffset, ADOCCWrapper.OCCShape body)
        {
            ADOCCWrapper.Transform transform = new ADOCCWrapper.Transform();
            transform.Multiply(_globalTransform);
            ADOCCWrapper.Transform transform2 = new ADOCCWrapper.Transform();
            transform2.SetTranslate(new ADOCCWrapper.Vec3D(xOffset, yOffset, -_modelDefinition.StandoffHeight - _minPinThickness / 3.0));
            transform.Multiply(transform2);
            m_document.AddShape(_assembly, body, transform);
        }
    }
}
