/*
 * Resolves Spine atlas pages to materials already stored on an atlas asset, matching each page's
 * file name to a material's main texture name and copying that texture's size.
 */
using System.IO;
using UnityEngine;
using Spine;

public class MaterialsTextureLoader : TextureLoader {
	private AtlasAsset atlasAsset;

	public MaterialsTextureLoader (AtlasAsset atlasAsset) {
		this.atlasAsset = atlasAsset;
	}

	public void Load (AtlasPage page, string path) {
		// "sprites/hero.png" becomes "hero".
		string textureName = Path.GetFileNameWithoutExtension(path);
		Material material = null;

		foreach (Material m in atlasAsset.materials) {
			if (m.mainTexture.name == textureName) {
				material = m;
				break;
			}
		}
				
		// With no match, the page keeps no renderer object or size.
		if (material == null) {
			Debug.LogWarning("Material with texture name \"" + textureName + "\" not found for atlas asset: " + atlasAsset.name, atlasAsset);
			return;
		}

		page.rendererObject = material;
		page.width = material.mainTexture.width;
		page.height = material.mainTexture.height;
	}

	/// <summary>
	/// Does nothing, since the materials belong to the atlas asset.
	/// </summary>
	public void Unload (object texture) {
	}
}
