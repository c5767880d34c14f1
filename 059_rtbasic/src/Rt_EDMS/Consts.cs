namespace Rt_EDMS;

public partial class Consts
{
	
	
	/// Parametername of the associated project (C:\\Project\\Basisboard.PrjPCB)
	public const string cItemRevisionParameter_SourceProject 									= "Source Project";
	
	/// XML-Tag contains the Boardconfiguration
	public const string cItemRevisionParameter_ProjectConfiguration								= "Project Configuration";
	
	/// XML-Tag contains the DesignRepository-Path (View:/Projekte/Script/Supply_Chain.PrjPCB)
	public const string cItemRevisionParameter_ProjectDesignVaultPath					= "Project Repository Path";
	
	/// XML-Tag contains the DesignRepository-Revision (337250826.xml)
	public const string cItemRevisionParameter_ProjectDesignVaultRevision				= "Project Repository Revision";
	
	/// XML-Tag contains the related ReleaseRepositoryGUID
	public const string cItemRevisionParameter_ReleaseVaultGUID 								= "ReleaseVaultGUID";
	
	/// XML-Tag contains the available image prefixes (Project.Schematic.jpg, Project.Board.jpg)
	public const string cItemRevisionParameter_ImagePrefixes 									= "Available Preview Images";
	
	/// XML-Tag indicating the variant the revision is linked to. Present in variant-specific released files only.
	public const string cItemRevisionParameter_VariantName 						= "Link To Variant";
	
	/// XML-Tag indicating the variant the revision is linked to (via id). Present in variant-specific released files only.
	public const string cItemRevisionParameter_VariantId 	= "Link To VariantId";
	
	/// XML-Tag contains the UIMapAsString
	public const string cItemRevisionLinkParameter_ModelMapAsString							= "MapAsString";
	
	/// XML-Tag contains the i3d-file pathname for part excludes
	public const string cItemRevisionLinkParameter_ModelExcludedParts						= "ExcludedParts";
	
	/// Projectsetting Option for using ItemRevision-Naming-Scheme
	public const string cNamingSchemeHRID 					= 					"$$!NAMING_SCHEME!$$";
	
	/// XML-Tag contains the Project GUID (native to Vault Enterprise)
	public const string cItemRevisionParameter_ManagedProjectGUID = 			"ManagedProjectGUID";
	
	/// XML-Tag contains the Project GUID (only used in Melnotro workspaces)
	public const string cItemRevisionParameter_MelnotroManagedProjectGUID = 		"melnotro.project.guid";
	
	/// XML-Tag contains the VCS Hash ID (=sha1 of the respective commit)
	public const string cItemRevisionParameter_Hash = 							"melnotro.hash";
	
	/// XML-Tag contains the SVN Revision ID
	public const string cItemRevisionParameter_VcsRevisionID = 					"melnotro.vcs.svn.revision";
}
