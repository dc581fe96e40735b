/*
 * Two pairs of extension methods, one for ICargaControl and one for IDescargaControl. Each pair
 * loads symbol images from the relative folder Imagens/Símbolos materiais into a MyPictureBox at
 * fixed indexes, then picks the index for the control's material type. The ICargaControl pair
 * gives each of the five materials its own image. The IDescargaControl pair shares one image
 * between AG and AM and keeps index 4, which has no image, for any other type.
 */
using System.Drawing;
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    public static class SelvatroControlExtensions
    {
        public static void CarregaSimboloMaterial(this ICargaControl control, MyPictureBox imgSimbolo)
        {
            try
            {
                // The path is relative, so it resolves against the process's current directory. A
                // missing file throws; the catch logs it and keeps the images inserted so far.
                var _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_agregado_graudo.png"));
                imgSimbolo.ImageInsert(0, _img, TipoMaterial.AG.GetDescription());

                _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_agregado_miudo.png"));
                imgSimbolo.ImageInsert(1, _img, TipoMaterial.AM.GetDescription());

                _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_cimento.png"));
                imgSimbolo.ImageInsert(2, _img, TipoMaterial.CIM.GetDescription());

                _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_agua.png"));
                imgSimbolo.ImageInsert(3, _img, TipoMaterial.H2O.GetDescription());

                _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_aditivo.png"));
                imgSimbolo.ImageInsert(4, _img, TipoMaterial.AD.GetDescription());

                // Selection follows immediately, so a single call both fills the picture box and
                // sets its index.
                DefineSimboloMaterial(control, imgSimbolo);
            }
            catch (Exception ex)
            {
                Logger.LogSync(ex);
            }
        }

        public static void DefineSimboloMaterial(this ICargaControl control, MyPictureBox imgSimbolo)
        {
            try
            {
                // The current image is left untouched when the type is null or no images were
                // loaded.
                if (!control.TipoMaterial.HasValue || imgSimbolo?.Imagens == null || imgSimbolo.Imagens.Count == 0)
                    return;

                if (control.TipoMaterial is >= TipoMaterial.AG and <= TipoMaterial.AD)
                {
                    // The index is the numeric enum value minus one; types outside AG to AD leave
                    // the index unchanged.
                    imgSimbolo.ImageIndex = (int)(control.TipoMaterial - 1);
                }
            }
            catch (Exception ex)
            {
                Logger.LogSync(ex);
            }
        }

        public static void CarregaSimboloMaterial(this IDescargaControl control, MyPictureBox imgSimbolo)
        {
            // Exceptions from loading are not caught here and reach the caller, and this overload
            // does not select an image afterwards.
            var _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_solidos.png"));
            imgSimbolo.ImageInsert(0, _img, "Agregados");

            _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_cimento.png"));
            imgSimbolo.ImageInsert(1, _img, "Cimento");

            _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_aguas.png"));
            imgSimbolo.ImageInsert(2, _img, "Água");

            _img = Image.FromFile(Path.Combine("Imagens", "Símbolos materiais", "simbolo_aditivo.png"));
            imgSimbolo.ImageInsert(3, _img, "Aditivo");

            // Index 4 has no image and is the fallback that the default branch selects.
            imgSimbolo.ImageInsert(4, null, "Não definido");
        }

        public static void DefineSimboloMaterial(this IDescargaControl control, MyPictureBox imgSimbolo)
        {
            try
            {
                if (!control.MaterialTipo.HasValue || imgSimbolo.Imagens == null || imgSimbolo.Imagens.Count == 0)
                    return;

                switch (control.MaterialTipo.Value)
                {
                    case TipoMaterial.AG:
                    case TipoMaterial.AM:
                        imgSimbolo.ImageIndex = 0;
                        break;
                    case TipoMaterial.CIM:
                        imgSimbolo.ImageIndex = 1;
                        break;
                    case TipoMaterial.H2O:
                        imgSimbolo.ImageIndex = 2;
                        break;
                    case TipoMaterial.AD:
                        imgSimbolo.ImageIndex = 3;
                        break;
                    default:
                        imgSimbolo.ImageIndex = 4;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogSync(ex);
            }
        }
    }
}
