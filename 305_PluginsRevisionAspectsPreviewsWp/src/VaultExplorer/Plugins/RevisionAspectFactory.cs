/*
 * Maps an aspect GUID string to a revision aspect. For each recognised GUID, it builds a view
 * model, builds the matching view around it, wraps both in a RevisionAspectAdapter with paging
 * enabled, and names the adapter with the GUID. Some view models first pass through
 * ComponentCompositionService's SatisfyImportsOnce, and that step always runs before their view is
 * constructed. Any other GUID returns null.
 */
using System.Runtime.InteropServices;

using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Interfaces.Services;

using DXP;

using Plugins.RevisionAspects.Previews.Wpf;
using Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

using SimModelPreview = Plugins.RevisionAspects.Previews.Wpf.SimModelPreview;
using DesignObjects = Plugins.RevisionAspects.Previews.Wpf.DesignObjects;
using SchDocumentPreview = Plugins.RevisionAspects.Previews.Wpf.SchDocumentPreview;
using HWPartPreview = Plugins.RevisionAspects.Previews.Wpf.HWPartPreview;
using ReuseBlockPreview = Plugins.RevisionAspects.Previews.Wpf.ReuseBlockPreview;
using SnippetPreview = Plugins.RevisionAspects.Previews.Wpf.SnippetPreview;
using OutputJobPreview = Plugins.RevisionAspects.Previews.Wpf.OutputJobPreview;
using DocumentPreview = Plugins.RevisionAspects.Previews.Wpf.DocumentPreview;

namespace VaultExplorer.Plugins;

[ClassInterface( ClassInterfaceType.None )]
public class RevisionAspectFactory : IAspectEntry
{
    public object? CreateAspect( IClient client, String aspectGUID )
    {
        // Every adapter created here gets this same flag, so all of these aspects report paging
        // support.
        const bool supportsPaging = true;
        
        // Matching is exact and case-sensitive. A lower-case or brace-wrapped GUID falls through
        // to default and yields null.
        switch ( aspectGUID )
        {
            case "3ED7A6E7-0D29-437C-A330-93932BC994AD" :
                // Simulation model preview. It has no composition step, so the view model goes
                // straight into the view and the adapter.
                var simModelPreviewViewModel           = new SimModelPreviewViewModel();
                var simModelPreviewRevisionAspectWpfFormAdapter =
                    new RevisionAspectAdapter( new SimModelPreview( simModelPreviewViewModel ),
                                               simModelPreviewViewModel, supportsPaging );
                // The GUID is stored on the adapter as its aspect name. Every branch does this
                // just before returning.
                simModelPreviewRevisionAspectWpfFormAdapter.SetAspectName( aspectGUID );
                return simModelPreviewRevisionAspectWpfFormAdapter;

            case "5848AB71-103A-40BC-9D07-311F9A4C755B" :
                var dbViewModel = new DesignObjectsViewModel();
                // SatisfyImportsOnce runs on the view model before the view is built from it.
                // Moving this call after construction would hand the view a view model that has
                // not been through this step.
                ComponentCompositionService.Instance.SatisfyImportsOnce(dbViewModel);

                var dbForm = new DesignObjects.DesignObjectsView( dbViewModel );
                var dbView = new RevisionAspectAdapter( dbForm, dbViewModel, supportsPaging );
                dbView.SetAspectName( aspectGUID );
                return dbView;

            case "7E309FCF-1AF4-4672-8119-455063C6AAF0" :
                // Schematic document preview. It is built like the simulation model case, with no
                // composition step.
                var schDocPreviewViewModel    = new SchDocumentPreview.SchDocumentPreviewViewModel();
                var schDocPreviewFormAdapter =
                    new RevisionAspectAdapter( new SchDocumentPreview.SchDocumentPreview( schDocPreviewViewModel ),
                                               schDocPreviewViewModel, supportsPaging );
                schDocPreviewFormAdapter.SetAspectName( aspectGUID );
                return schDocPreviewFormAdapter;

            case "F4B12579-BA2E-4808-BC1F-AEC6A8130B79" :
                var viewViewModelHwPart = new HWPartPreview.HWPartPreviewViewModel();
                // The hardware part, reuse block, snippet and output job previews all follow the
                // design objects order: composition step, then view, then adapter.
                ComponentCompositionService.Instance.SatisfyImportsOnce(viewViewModelHwPart);

                var viewFormHwPart = new HWPartPreview.HWPartPreview( viewViewModelHwPart );
                var viewWrapperForm = new RevisionAspectAdapter( viewFormHwPart, viewViewModelHwPart, supportsPaging );
                viewWrapperForm.SetAspectName( aspectGUID );
                return viewWrapperForm;

            case "773D1B21-CAA1-4208-8C1C-9C517D8E5FFE" :
                var reuseBlockPreviewViewModel = new ReuseBlockPreview.ReuseBlockPreviewViewModel();
                ComponentCompositionService.Instance.SatisfyImportsOnce(reuseBlockPreviewViewModel);

                var reuseBlockPreviewView = new ReuseBlockPreview.ReuseBlockPreview( reuseBlockPreviewViewModel );
                var reuseBlockPreviewFormAdapter = new RevisionAspectAdapter( reuseBlockPreviewView,
                                                                          reuseBlockPreviewViewModel,
                                                                          supportsPaging );
                reuseBlockPreviewFormAdapter.SetAspectName( aspectGUID );
                return reuseBlockPreviewFormAdapter;
            
            case "E81EB17F-31C4-4437-9A8C-E653D7C91306" :
                var snippetViewModel = new SnippetPreview.SnippetPreviewViewModel();
                ComponentCompositionService.Instance.SatisfyImportsOnce(snippetViewModel);

                var snippetPreviewView = new SnippetPreview.SnippetPreview( snippetViewModel );
                var snippetPreviewFormAdapter = new RevisionAspectAdapter( snippetPreviewView, snippetViewModel,
                                                                         supportsPaging );
                snippetPreviewFormAdapter.SetAspectName( aspectGUID );
                return snippetPreviewFormAdapter;

            case "E9000C99-6C75-4F7F-A079-55D104151680" :
                var outputJobPreviewViewModel = new OutputJobPreview.OutputJobPreviewViewModel();
                ComponentCompositionService.Instance.SatisfyImportsOnce(outputJobPreviewViewModel);

                var outputJobPreviewViewedPart = new OutputJobPreview.OutputJobPreview( outputJobPreviewViewModel );
                var outputJobPreviewForm = new RevisionAspectAdapter( outputJobPreviewViewedPart, outputJobPreviewViewModel,
                                                                  supportsPaging );
                outputJobPreviewForm.SetAspectName( aspectGUID );
                return outputJobPreviewForm;

            // Five GUIDs share one generic document preview. Each call creates its own view model
            // and view, and only the aspect name set on the adapter tells them apart.
            case "6A080F92-7694-47C5-BCF0-9FD3E17E0AD1" :
            case "C9EC1C4C-A20E-432F-9738-0D4D73CF715C" :
            case "46F8AE6E-80BD-4394-9D6F-435861FBDEA9" :
            case "1008A0E5-DAD7-41EA-BF9A-C542D0CA3262" :
            case "0FD40632-8E53-4A4D-89C1-1EE949A32D0B" :
                // No composition step here, unlike the four cases just above.
                var documentPreviewViewModel = new DocumentPreview.DocumentPreviewViewModel();

                var documentPreviewView = new DocumentPreview.DocumentPreview( documentPreviewViewModel );
                var documentPreviewFormAdapter = new RevisionAspectAdapter( documentPreviewView,
                                                                          documentPreviewViewModel,
                                                                          supportsPaging );
                documentPreviewFormAdapter.SetAspectName( aspectGUID );
                return documentPreviewFormAdapter;
            
            // Unknown GUIDs leave the switch and reach the null return below.
            default :
                break;
        }

        return null;
    }
}
