/*
 * Three-level FAST/GOOD/BEST preset that drives Unity's quality level and then sets each detail
 * option through that option's own forward arrow. Awake collects the dir-true arrow of every
 * linked setting. Start shows the current quality level and reapplies the preset when the saved
 * Graphics value is missing or differs from it. A click sets the quality level, saves it and
 * applies the preset.
 */
using UnityEngine;

public class optionsmenu_graphics : optionsmenu_base
{	
	optionsmenu_vsync vsync;
	optionsmenu_detail_shadows shadows;
	optionsmenu_detail_tree trees;
	optionsmenu_detail_terrain grass;
	optionsmenu_detail_textures textures;
	optionsmenu_aniso aniso;
	optionsmenu_bloom lightFX;
	optionsmenu_dof vignette;
	optionsmenu_camblur camBlur;
	
	/// <summary>
	/// Only forward arrows are kept, because SwitchGraphics relies on each OnMouseDown adding one
	/// to the preset index.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		foreach (optionsmenu_vsync opt in FindObjectsOfType(typeof(optionsmenu_vsync)))
			if (opt.dir == true)
				vsync = opt;
		foreach (optionsmenu_detail_shadows opt in FindObjectsOfType(typeof(optionsmenu_detail_shadows)))
			if (opt.dir == true)
				shadows = opt;
		foreach (optionsmenu_detail_tree opt in FindObjectsOfType(typeof(optionsmenu_detail_tree)))
			if (opt.dir == true)
				trees = opt;
		foreach (optionsmenu_detail_terrain opt in FindObjectsOfType(typeof(optionsmenu_detail_terrain))) 
			if (opt.dir == true)
				grass = opt;
		foreach (optionsmenu_detail_textures opt in FindObjectsOfType(typeof(optionsmenu_detail_textures))) 
			if (opt.dir == true)
				textures = opt;
		foreach (optionsmenu_aniso opt in FindObjectsOfType(typeof(optionsmenu_aniso)))
			if (opt.dir == true)
				aniso = opt;
		foreach (optionsmenu_bloom opt in FindObjectsOfType(typeof(optionsmenu_bloom)))
			if (opt.dir == true)
				lightFX = opt;
		foreach (optionsmenu_dof opt in FindObjectsOfType(typeof(optionsmenu_dof)))
			if (opt.dir == true)
				vignette = opt;
		foreach (optionsmenu_camblur opt in FindObjectsOfType(typeof(optionsmenu_camblur)))
			if (opt.dir == true)
				camBlur = opt;
	}
	
	private void Start()
	{
		base.Start ();
		options = new string[] {"FAST","GOOD","BEST"};
		currentSelection = QualitySettings.GetQualityLevel();
		textmesh.text = options[currentSelection];
		// The preset is applied only when the key is missing or the engine's level no longer
		// matches the save; otherwise individually saved options are left as they are.
		if (SaveManager.GetInt("Graphics") != QualitySettings.GetQualityLevel() || !SaveManager.HasKey("Graphics"))
		{
			SaveManager.SetInt("Graphics",currentSelection);
			SwitchGraphics(currentSelection);
		}
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		// False skips applying expensive changes when switching the level.
		QualitySettings.SetQualityLevel(currentSelection,false);
		SaveManager.SetInt("Graphics",currentSelection);

		SwitchGraphics(currentSelection);
	}
	
	/// <summary>
	/// Each preset value is one below the wanted index, because the forward OnMouseDown adds one
	/// and wraps using that control's current options array. For example, vsync 2 with three
	/// options wraps to 0, and trees 1 with two options wraps to 0. Each call also saves the value
	/// and can trigger the shadows/terrain linkage.
	/// </summary>
	private void SwitchGraphics(int i)
	{
		switch(i)
		{
		// Traced result: vsync 0, shadows and terrain 2, trees 0, textures and aniso 1, bloom, DOF
		// and camera blur 0.
		case 0: //Set settings for low graphics
			//Vsync ON
			vsync.currentSelection = 2;
			vsync.OnMouseDown();
			shadows.currentSelection = 1;
			shadows.OnMouseDown();
			grass.currentSelection = 1;
			grass.OnMouseDown();
			trees.currentSelection = 1;
			trees.OnMouseDown();
			textures.currentSelection = 0;
			textures.OnMouseDown();
			//Anisotrophy 0
			aniso.currentSelection = 0;
			aniso.OnMouseDown();
			//Bloom
			lightFX.currentSelection = 1;
			lightFX.OnMouseDown();
			//DOF
			vignette.currentSelection = 1;
			vignette.OnMouseDown();
			camBlur.currentSelection = 1;
			camBlur.OnMouseDown();
			break;
		// Traced result: vsync, shadows, terrain, trees, textures, aniso, bloom and DOF 1, camera
		// blur 0.
		case 1:
			//Vsync OFF
			vsync.currentSelection = 0;
			vsync.OnMouseDown();
			shadows.currentSelection = 0;
			shadows.OnMouseDown();
			grass.currentSelection = 0;
			grass.OnMouseDown();
			trees.currentSelection = 0;
			trees.OnMouseDown();
			textures.currentSelection = 0;
			textures.OnMouseDown();
			//Anisotrophy 0
			aniso.currentSelection = 0;
			aniso.OnMouseDown();
			//Bloom
			lightFX.currentSelection = 0;
			lightFX.OnMouseDown();
			//DOF
			vignette.currentSelection = 0;
			vignette.OnMouseDown();
			camBlur.currentSelection = 1;
			camBlur.OnMouseDown();
			break;
		// Traced result: vsync 1, shadows and terrain 0, trees, textures, aniso, bloom, DOF and
		// camera blur 1.
		case 2:
			//Vsync OFF
			vsync.currentSelection = 0;
			vsync.OnMouseDown();
			shadows.currentSelection = 2;
			shadows.OnMouseDown();
			grass.currentSelection = 2;
			grass.OnMouseDown();
			trees.currentSelection = 0;
			trees.OnMouseDown();
			textures.currentSelection = 0;
			textures.OnMouseDown();
			aniso.currentSelection = 0;
			aniso.OnMouseDown();
			//Bloom
			lightFX.currentSelection = 0;
			lightFX.OnMouseDown();
			//DOF
			vignette.currentSelection = 0;
			vignette.OnMouseDown();
			camBlur.currentSelection = 0;
			camBlur.OnMouseDown();
			break;
		}
	}
}
