/*
 * An image placed as a rectangle, with a file name, an embed flag, a keep-aspect flag, an
 * orientation and an image id. The object holds no image bytes. The id keys into the shared
 * ImageCache: DataExists compares the id with ImageId.Empty, and GetData asks the cache for export
 * data by id. CopyFieldsTo copies orientation, embedding, file name and keep-aspect but not the
 * image id, so the target keeps its own id.
 */
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using EDP;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataImage : SchDataRectangle, ISchDataImage
{
	private bool embedImage;

	private string fileName;

	private bool keepAspect;

	private TRotationBy90 orientation;

	private ImageId imageId;

	public SchDataImage(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		// Starting from ImageId.Empty makes DataExists false until SetImageId is called.
		ClearData();
	}

	public void ClearData()
	{
		imageId = ImageId.Empty;
	}

	public bool DataExists()
	{
		return !imageId.Equals(ImageId.Empty);
	}

	public byte[] GetData()
	{
		// The bytes come from the cache on every call, looked up by the current id.
		return ImageCache.ImageCache.Instance.GetImageDataForExport(imageId);
	}

	public bool GetEmbedImage()
	{
		return embedImage;
	}

	public string GetFileName()
	{
		return fileName;
	}

	public bool GetKeepAspect()
	{
		return keepAspect;
	}

	public TRotationBy90 GetOrientation()
	{
		return orientation;
	}

	public void SetImageId(ImageId newImageId)
	{
		imageId = newImageId;
	}

	public ImageId GetImageId()
	{
		return imageId;
	}

	public void SetEmbedImage(bool argValue)
	{
		embedImage = argValue;
	}

	public void SetFileName(string argValue)
	{
		fileName = argValue;
	}

	public void SetKeepAspect(bool argValue)
	{
		keepAspect = argValue;
	}

	public void SetOrientation(TRotationBy90 argValue)
	{
		orientation = argValue;
	}

	public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
	{
		base.CopyFieldsTo(argDataObject);
		if (argDataObject is ISchDataImage schDataImage)
		{
			schDataImage.SetOrientation(orientation);
			schDataImage.SetEmbedImage(embedImage);
			schDataImage.SetFileName(fileName);
			schDataImage.SetKeepAspect(keepAspect);
		}
	}

	/// <summary>
	/// Leaves imageId untouched, so an image loaded before defaults are applied keeps its data.
	/// </summary>
	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		orientation = TRotationBy90.eRotate0;
		fileName = string.Empty;
		keepAspect = true;
		embedImage = false;
		SetLineWidth(TSize.eZeroSize);
		SetIsSolid(false);
		SetColor(SchDataColorPreferences.Instance.GetBoxBorder());
		TLocation corner = default(TLocation);
		// The default corner is read per unit system from the unit-indexed default tables.
		corner.X = Rt_Schematic.Consts.cDefaultRectangleCornerX[argUnit];
		corner.Y = Rt_Schematic.Consts.cDefaultRectangleCornerY[argUnit];
		SetCorner(corner);
	}
}
