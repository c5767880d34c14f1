/*
 * Records where images sit on the schematic sheet during printing, and later turns a printed
 * image's parameters back into a position and size in the image's own pixels. A single shared
 * instance holds a list of pages. Each SetPrintedPageSize call starts a new page. Each AddImage
 * call then files an image's sheet geometry under that newest page, keyed by its print parameters.
 * Any AddImage call made before the first page exists is dropped. GetImagePrintSizeAndPos searches
 * the pages in order and converts the printed page rectangle using the first entry whose key
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

public class ImageMetafilePositionSize
{
    public static ImageMetafilePositionSize Instance { get; } = new();

    /// <summary>
    /// Dictionary key made of all six print parameters; struct default equality compares every
    /// field, so a lookup only hits when all six match exactly.
    /// </summary>
    private struct KeyData
    {
        private int orgW;
        private int orgH;
        private int printW;
        private int printH;
        private int printX;
        private int printY;

        public KeyData(int orgW, int orgH, int printW, int printH, int printX, int printY)
        {
            this.orgW = orgW;
            this.orgH = orgH;
            this.printW = printW;
            this.printH = printH;
            this.printX = printX;
            this.printY = printY;
        }
    }

    /// <summary>
    /// Image geometry in sheet units together with the sheet size, captured when the image is
    /// added.
    /// </summary>
    private struct ValueData
    {
        public int SheetW;
        public int SheetH;
        public int ImageX;
        public int ImageY;
        public int ImageW;
        public int ImageH;

        public ValueData(
            int sheetW, int sheetH, int imageX, int imageY, int imageW, int imageH)
        {
            SheetW = sheetW;
            SheetH = sheetH;
            ImageX = imageX;
            ImageY = imageY;
            ImageW = imageW;
            ImageH = imageH;
        }
    }

    /// <summary>
    /// One printed page: its rectangle plus the images recorded while it was the newest page.
    /// </summary>
    private struct PageData
    {
        public readonly Dictionary<KeyData, ValueData> ImagesData;

        public int PrintedPageX;
        public int PrintedPageY;

        public int PrintedPageWidth;
        public int PrintedPageHeight;

        public PageData(
            int printedPageX,
            int printedPageY,
            int printedPageWidth,
            int printedPageHeight)
        {
            PrintedPageX = printedPageX;
            PrintedPageY = printedPageY;
            PrintedPageWidth = printedPageWidth;
            PrintedPageHeight = printedPageHeight;
            ImagesData = new Dictionary<KeyData, ValueData>();
        }
    }

    private readonly List<PageData> pageData;

    private ImageMetafilePositionSize()
    {
        pageData = new List<PageData>();
    }

    public void SetPrintedPageSize(int x, int y, int w, int h)
    {
        pageData.Add(new PageData(x, y, w, h));
    }

    public bool GetImagePrintSizeAndPos(
        int orgW, int orgH, int printW, int printH, int printX, int printY, out int x, out int y,
        out int w, out int h)
    {
        var keyData = new KeyData(orgW, orgH, printW, printH, printX, printY);

        // Pages are searched oldest first, so if two pages hold the same key, the earlier page
        // wins.
        foreach (var data in pageData)
            if (data.ImagesData.TryGetValue(keyData, out var valueData))
            {
                // printW cancels out, so this is sheet units per original pixel; for example,
                // ImageW 2000 over orgW 500 gives 4.
                var ratioW = (double) valueData.ImageW / printW / orgW * printW;
                var ratioH = (double) valueData.ImageH / printH / orgH * printH;

                // Offset of the page origin from the image's left edge, converted to image pixels;
                // for example, PrintedPageX 6000, ImageX 2000 and ratio 4 give 1000.
                x = (int) ((data.PrintedPageX - valueData.ImageX) / ratioW);
                // Sheet Y is flipped so it is measured from the sheet top: SheetH 10000, ImageY
                // 2000 and ImageH 1000 give a top of 7000.
                y = (int) ((data.PrintedPageY - (valueData.SheetH - valueData.ImageY - valueData.ImageH)) /
                           ratioH);

                //Я предполагаю, что в системе SCH сетка в миллиардную долю Миллиметра,
                //а 450 миллиардных (10 в -9)близко к порогу 500 миллиардных, c округленим будет такаяже сдвинуть при печате в 1 миллиардную (10 в -9).
                x = x + System.Math.Abs((int) (x * 0.00045));
                // Abs makes the nudge always push the value upward, even for negative values:
                // -10000 becomes -9996.
                y = y + System.Math.Abs((int) (y * 0.00045));

                w = (int) (data.PrintedPageWidth / ratioW);
                h = (int) (data.PrintedPageHeight / ratioH);

                w = w + System.Math.Abs((int) (w * 0.00045));
                h = h + System.Math.Abs((int) (h * 0.00045));
                return true;
            }

        // No page holds this key, so all outputs are zero and the caller gets false.
        x = 0;
        y = 0;
        w = 0;
        h = 0;
        return false;
    }

    public void AddImage(SchDataImage image, int orgW, int orgH, int printX, int printY, int printW, int printH)
    {
        if (image == null)
            return;

        if (pageData.Count == 0)
            return;

        // These stay zero when the owner chain does not lead to a document, which makes the later
        // Y flip use a sheet height of 0.
        var sheetW = 0;
        var sheetH = 0;

        if (image.GetOwnerDocumentOwner()?.GetState_OwnerSchDocument() is SchBasicContainer container
            && container.GetOwnerDocumentExt() is SchDocument document
           )
        {
            sheetW = document.GetState_SheetSizeX();
            sheetH = document.GetState_SheetSizeY();
        }

        var keyData = new KeyData(orgW, orgH, printW, printH, printX, printY);
        // Width and height come from the absolute distance between location and corner, so the
        // corner's side does not matter.
        var valueData = new ValueData(
            sheetW,
            sheetH,
            image.GetLocation().X,
            image.GetLocation().Y,
            System.Math.Abs(image.GetLocation().X - image.GetCorner().X),
            System.Math.Abs(image.GetLocation().Y - image.GetCorner().Y)
        );

        // A repeated key on the same page overwrites the earlier geometry.
        pageData.Last().ImagesData[keyData] = valueData;
    }
}
