/*
 * Holds one paint choice: a material and color, optionally with a mesh object and a locked flag.
 * The parameterless constructor makes an invalid option, reported by IsValid. Only the
 * four-argument constructor marks a mesh option, whose object PaintRenderer activates.
 */
using UnityEngine;

namespace Assets.Scripts.ColorRack
{
	public class ColorOption
	{
		private Material _material;
		private Color _color;
		private MeshIdentifier _mesh;

		private bool _isMesh;
		private bool _isLocked;
		private bool _isValid;

		public ColorOption()
		{
			_isValid = false;
		}

		public ColorOption(Material mat, Color col)
		{
			_isValid = true;
			_material = mat;
			_color = col;
			_isMesh = false;
		}

		public ColorOption(Material mat, Color col, MeshIdentifier mesh, bool isLocked)
		{
			_isValid = true;
			_material = mat;
			_color = col;
			_isMesh = true;
			_mesh = mesh;
			_isLocked = isLocked;
		}

		// Paints the renderer passed in
		public void PaintRenderer(Renderer rend)
		{
			rend.material = _material;
			// Set after the material is assigned so it overrides that material's own color on the
			// renderer's instance.
			rend.material.color = _color;
			if(_isMesh){
				_mesh.gameObject.SetActive(true);
			}
		}

		public Color GetColor()
		{
			return _color;
		}

		public Material GetMaterial()
		{
			return _material;
		}

		public bool IsMesh()
		{
			return _isMesh;
		}

		public MeshIdentifier GetMesh()
		{
			return _mesh;
		}

        public bool IsLocked()
        {
            return _isLocked;
        }

        public bool IsValid()
		{
			return _isValid;
		}
	}
}
