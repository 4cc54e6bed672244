/*
 * Keeps the model handling choice and the forced analysis limits in static fields. Ask shows
 * ModelSelectForm only while the stored choice is Ask, and otherwise returns the earlier choice
 * unchanged. SetDefault resets the choice to Ask, so the next Ask call shows the dialog again.
 */
using System.Windows.Forms;

namespace PmmSplitter
{
	static class NonModelManager
	{
		public static int Verify_MaxBoneCount;
		public static int Verify_MaxSkinCount;
		public static int Verify_MaxIKCount;

		public static void SetDefault()
		{
			SelectType = SelectTypeKind.Ask;
			Verify_MaxBoneCount = 0;
			Verify_MaxSkinCount = 0;
			Verify_MaxIKCount = 0;
		}

		public static SelectTypeKind SelectType = SelectTypeKind.None;
		public enum SelectTypeKind
		{
			None ,
			Ask ,
			OpenFile ,
			Verify
		}

		public static SelectTypeKind Ask()
		{
			if( SelectType == SelectTypeKind.Ask ) {
				using( ModelSelectForm form = new ModelSelectForm() ) {
					// Any result other than OK leaves SelectType at Ask, so the next call asks
					// again.
					if( form.ShowDialog() == DialogResult.OK ) {
						if( form.IsSelectFile ) {
							SelectType = SelectTypeKind.OpenFile;
						}
						else {
							if( form.IsVerify ) {
								SelectType = SelectTypeKind.Verify;
								// A non-numeric limit throws here; Ask is then kept, as on
								// Cancel, so no analysis runs with the earlier limits.
								try {
									Verify_MaxBoneCount = form.MaxBoneCount;
									Verify_MaxSkinCount = form.MaxSkinCount;
									Verify_MaxIKCount = form.MaxIKCount;
								}
								catch {
									SelectType = SelectTypeKind.Ask;
								}
							}
							else {
								SelectType = SelectTypeKind.None;
							}
						}
					}
				}
			}
			return SelectType;
		}
	}
}
