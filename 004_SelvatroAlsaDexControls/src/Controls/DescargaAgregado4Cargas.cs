/*
 * Builds the four-load aggregate discharge control: designer layout first, then normal and error
 * images inserted into imgBase at indexes 0 and 1, then base refinement.
 */
using System.Drawing;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Controls
{
	public partial class DescargaAgregado4Cargas : DescargaAgregadosBase
	{
		public DescargaAgregado4Cargas()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because RefineComponents fills imgBase, which the
			// designer creates.
			RefineComponents();
		}

		protected override void RefineComponents()
		{
			// The relative path resolves against the process working directory, and Image.FromFile
			// throws if the file is missing.
			Image imagem = Image.FromFile("Imagens\\Descargas\\balanca4cargas.png");
			imgBase.ImageInsert(0, imagem, "Descarga de agregados");
			imagem = Image.FromFile("Imagens\\Descargas\\balanca_erro.png");
			imgBase.ImageInsert(1, imagem, "Descarga de agregados em erro");
			base.RefineComponents();
		}
	}
}
