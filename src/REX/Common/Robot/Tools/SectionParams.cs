/*
 * Holds a bar section's name, material, family, shape code and dimensions. The constructor
 * allocates Dimens so readers can assign its fields directly. Copy writes each listed field into
 * this instance's existing Dimens rather than replacing that object.
 */
using REX.Geometry;
using REX.Common.Geometry;
namespace REX.Common.Robot.Tools{
	public class SectionParams{
		public int type;
		public int shapeType;
		public REXSectionDimens Dimens;
		public string name="";
		public string materialName="";
		public string familyName="";

		public SectionParams(){
			Dimens=new REXSectionDimens();
		}
		public void Copy(SectionParams par){
			type=par.type;
			shapeType=par.shapeType;
			name=par.name;
			materialName=par.materialName;
			familyName=par.familyName;
			Dimens.b=par.Dimens.b;
			Dimens.b2=par.Dimens.b2;
			Dimens.bf=par.Dimens.bf;
			Dimens.bf2=par.Dimens.bf2;
			Dimens.h=par.Dimens.h;
			Dimens.hadd=par.Dimens.hadd;
			Dimens.hadd2=par.Dimens.hadd2;
			Dimens.r=par.Dimens.r;
			Dimens.r2=par.Dimens.r2;
			Dimens.rad=par.Dimens.rad;
			Dimens.tf=par.Dimens.tf;
			Dimens.tf2=par.Dimens.tf2;
			Dimens.tw=par.Dimens.tw;
			Dimens.w=par.Dimens.w;
			Dimens.w2=par.Dimens.w2;
		}
	}
}
