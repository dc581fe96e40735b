/*
 * Describes a PLC alarm whose coil, register and yes/no action lists exist in two forms: JSON text
 * (MErro, MWErro, Sim, Nao, marked JsonIgnore) and parsed CLPPosicao objects (marked BDIgnorar).
 * Each side's setter refreshes the other through the shared backing fields. Clone deep-copies an
 * alarm, and ErroNaoCadastrado builds one for a code that has no record. The extensions list the
 * positions to read, set EmErro from the values held in CLPLeitura.Leituras, and a comparer
 * matches alarms by code and positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
	[POCOtoDB(POCOType.CRUD)]
	public class CLPErros : Basico
	{
		/// <summary>
		/// cErro and rErro hold the JSON text of CoilErro and RegisterErro. Both the text setters
		/// and the object setters write them, so the two forms stay in step.
		/// </summary>
		private string cErro;
		private string rErro;
		private CLPPosicao coilErro;
		private CLPPosicao registerErro;
		private IEnumerable<CLPPosicao>? acoesSim;
		private IEnumerable<CLPPosicao>? acoesNao;
		/// <summary>
		/// _sim and _nao hold the JSON text of AcoesSim and AcoesNao, kept in step the same way.
		/// </summary>
		private string _sim;
		private string _nao;


		[JsonIgnore]
		public string MErro
		{
			get => cErro;
			set
			{
				cErro = value;
				// Empty text or the literal "null" clears the coil. Any other text must parse to a
				// CLPPosicao or an ArgumentException is thrown. Assigning CoilErro then rewrites
				// cErro from value.ToJson(), so the stored text becomes the object's own
				// serialization.
				if (string.IsNullOrEmpty(value) || string.Equals("null", value))
				{
					CoilErro = null;
				}
				else
				{
					CoilErro = Conversores.FromJson<CLPPosicao>(value);
					if (CoilErro == null)
					{
						throw new ArgumentException("Coil de Erro em formato inválido", nameof(CoilErro));
					}
				}
			}
		}

		[JsonIgnore]
		public string MWErro
		{
			get => rErro;
			set
			{
				rErro = value;
				// Same parse rule as MErro, applied to the register position.
				if (string.IsNullOrEmpty(value) || string.Equals("null", value))
				{
					RegisterErro = null;
				}
				else
				{
					RegisterErro = Conversores.FromJson<CLPPosicao>(value);
					if (RegisterErro == null)
					{
						throw new ArgumentException("Register de Erro em formato inválido", nameof(RegisterErro));
					}
				}
			}
		}

		[BDIgnorar]
		public CLPPosicao CoilErro
		{
			get => coilErro;
			set
			{
				coilErro = value;
				cErro = value.ToJson();
			}
		}

		[BDIgnorar]
		public CLPPosicao RegisterErro
		{
			get => registerErro;
			set
			{
				registerErro = value;
				rErro = value.ToJson();
			}
		}
		public int CodigoErro { get; set; }
		public bool? InterrompeProducao { get; set; }

		[BDIgnorar]
		public IEnumerable<CLPPosicao>? AcoesSim
		{
			get => acoesSim;
			set
			{
				acoesSim = value;
				_sim = value.ToJson();
			}
		}

		[BDIgnorar]
		public IEnumerable<CLPPosicao>? AcoesNao
		{
			get => acoesNao;
			set
			{
				acoesNao = value;
				_nao = value.ToJson();
			}
		}

		[JsonIgnore]
		public string Sim
		{
			get => _sim;
			set
			{
				_sim = value;
				// Same parse rule as MErro, but the text must hold a list of positions.
				if (string.IsNullOrEmpty(value) || string.Equals("null", value))
				{
					AcoesSim = null;
				}
				else
				{
					AcoesSim = Conversores.FromJson<IEnumerable<CLPPosicao>>(value);
					if (AcoesSim == null)
					{
						throw new ArgumentException("Lista de ações em formato inválido", nameof(AcoesSim));
					}
				}
			}
		}

		[JsonIgnore]
		public string Nao
		{
			get => _nao;
			set
			{
				_nao = value;
				if (string.IsNullOrEmpty(value) || string.Equals("null", value))
				{
					AcoesNao = null;
				}
				else
				{
					AcoesNao = Conversores.FromJson<IEnumerable<CLPPosicao>>(value);
					if (AcoesNao == null)
					{
						throw new ArgumentException("Lista de ações em formato inválido", nameof(AcoesNao));
					}
				}
			}
		}


		[BDIgnorar]
		public bool EmErro { get; set; }

		[BDIgnorar]
		public CLPErros Clone()
		{
			// Descricao is copied into a new string through a span. The positions and action lists
			// are cloned below through the properties, so the clone's JSON text fields are filled
			// as well.
			CLPErros erro =new()
			{
				CodigoErro = this.CodigoErro,
				Descricao = this.Descricao.AsSpan().ToString(),
				Auto = this.Auto,
				InterrompeProducao = this.InterrompeProducao,
				EmErro=this.EmErro,
				UsuarioAlteracao = UsuarioAlteracao,
				UsuarioInclusao = UsuarioInclusao,
				DataAlteracao = DataAlteracao,
				DataInclusao = DataInclusao
			};
			erro.CoilErro = this.CoilErro?.Clone();
			erro.RegisterErro = RegisterErro?.Clone();
			// Null entries are dropped before cloning, so a cloned action list can be shorter than
			// the source list.
			erro.AcoesNao = AcoesNao?.Where(m=>m!=null).Clone()?.ToList();
			erro.AcoesSim = AcoesSim?.Where(m => m != null).Clone()?.ToList();
			return erro;
		}

		/// <summary>
		/// Builds an alarm for a code with no record. The default action lists come from the
		/// properties below, which build new lists on every read, so callers never share them.
		/// </summary>
		public static CLPErros ErroNaoCadastrado(int codigoErro)
		{
			return new()
			{
				CodigoErro = codigoErro,
				Descricao = $"ALARME não identificado foi disparado. Código {codigoErro}. Verifique!",
				AcoesNao = AcoesNaoPadrao,
				AcoesSim = AcoesSimPadrao,
			};
		}

		/// <summary>
		/// AcoesNaoPadrao holds the same two entries plus M0, each set to value 0.
		/// </summary>
		static IEnumerable<CLPPosicao>? AcoesSimPadrao
		{
			get
			{
				List<CLPPosicao> posicoes = new();
				posicoes.Add(new() { Variavel = "M52", Valor = 0 });
				posicoes.Add(new() { Variavel = "M62", Valor = 0 });
				return posicoes;
			}
		}

		static IEnumerable<CLPPosicao>? AcoesNaoPadrao
		{
			get
			{
				List<CLPPosicao> posicoes = new();
				posicoes.Add(new() { Variavel = "M52", Valor = 0 });
				posicoes.Add(new() { Variavel = "M62", Valor = 0 });
				posicoes.Add(new() { Variavel = "M0", Valor = 0 });
				return posicoes;
			}
		}
	}

	public static class CLPErrosExtensions
	{
		/// <summary>
		/// Lazily yields a clone of each alarm. A null source gives an empty sequence instead of
		/// throwing.
		/// </summary>
		public static IEnumerable<CLPErros> Clone(this IEnumerable<CLPErros> erros)
		{
			if (erros == null)
			{
				yield break;
			}
			if (!erros.Any())
			{
				yield break;
			}
			foreach (var r in erros)
			{
				yield return r.Clone();
			}
		}
		/// <summary>
		/// Returns null for an alarm with no coil, no register and code 0. Each coil or register
		/// not flagged ErroCadastro becomes a reading labelled with the alarm description. An alarm
		/// with only a positive code reads MW1034 instead. A negative code with no positions gives
		/// an empty list.
		/// </summary>
		public static IEnumerable<CLPLeitura> CLPLeituras(this CLPErros alarme)
		{
			if (alarme.CoilErro == null && alarme.RegisterErro == null && alarme.CodigoErro == 0)
			{
				return null;
			}
			List<CLPLeitura> leituras = new();
			if (alarme.CoilErro != null && !alarme.CoilErro.ErroCadastro)
			{
				leituras.Add(new(alarme.CoilErro.Variavel) { Descricao = alarme.Descricao });
			}
			if (alarme.RegisterErro != null && !alarme.RegisterErro.ErroCadastro)
			{
				leituras.Add(new(alarme.RegisterErro.Variavel) { Descricao = alarme.Descricao });
			}
			if (alarme.CoilErro == null && alarme.RegisterErro == null && alarme.CodigoErro > 0)
			{
				leituras.Add(new("MW1034") { Descricao = alarme.Descricao });
			}

			return leituras;
		}

		/// <summary>
		/// Sets EmErro in place on the given alarms and returns them in a new list. With no
		/// readings loaded, it returns the input untouched and EmErro keeps its old value.
		/// </summary>
		public static IEnumerable<CLPErros> Atualizem_se(this IEnumerable<CLPErros> problemas, CLPPosicao erroPercepcaoGenerico, CLPPosicao erroCodigoGenerico)
		{
			if (CLPLeitura.Leituras == null || !CLPLeitura.Leituras.Any())
			{
				return problemas;
			}

			// The generic code applies only when both positions have values and the perception
			// value is positive. For example, perception 1 with code 37 gives 37, while perception
			// 0 gives null, which no alarm code can equal.
			int? codigoGenerico = erroPercepcaoGenerico?.Valor != null && erroCodigoGenerico?.Valor != null && erroPercepcaoGenerico.Valor > 0 ? (int?)erroCodigoGenerico.Valor : null;

			List<CLPErros> retornar = new();
			foreach (var p in problemas)
			{
				p.EmErro = false;
				// The register takes priority over the coil. A register alarm is active only when
				// the value read equals its own code; a read value of 12 fires only the alarm
				// whose CodigoErro is 12.
				if (p.RegisterErro!=null)
				{
					p.RegisterErro = CLPLeitura.CLPPosicaoValor(p.RegisterErro);
					if (p.RegisterErro.Valor > 0 && p.CodigoErro == p.RegisterErro.Valor)
					{
						p.EmErro = true;
					}
				}
				else
				if(p.CoilErro!=null)
				{
					p.CoilErro = CLPLeitura.CLPPosicaoValor(p.CoilErro);
					if (p.CoilErro.Valor > 0)
					{
						p.EmErro = true;

						// An active coil alarm with no "no" actions gets a default pair that sets
						// M0 and the coil itself to 0. The ??= keeps any list already set.
						p.AcoesNao ??= new List<CLPPosicao>()
						{
							new CLPPosicao() { Valor = 0, Variavel = "M0" },
							new CLPPosicao() { Valor = 0, Variavel = p.CoilErro.Variavel }
						};
					}
				}
				else 
				if (codigoGenerico==p.CodigoErro)
				{
					p.EmErro=true;
				}
				retornar.Add(p);
			}
			return retornar;
		}

		/// <summary>
		/// Same refresh as above without the generic-code fallback, so once readings exist, an
		/// alarm with neither position ends with EmErro false.
		/// </summary>
		public static IEnumerable<CLPErros> Atualizem_se(this IEnumerable<CLPErros> problemas)
		{
			if (CLPLeitura.Leituras == null || !CLPLeitura.Leituras.Any())
			{
				return problemas;
			}

			List<CLPErros> retornar = new();
			foreach (var p in problemas)
			{
				p.EmErro = false;

				if (p.RegisterErro != null)
				{
					p.RegisterErro = CLPLeitura.CLPPosicaoValor(p.RegisterErro);
					if (p.RegisterErro.Valor > 0 && p.CodigoErro == p.RegisterErro.Valor)
					{
						p.EmErro = true;
					}
				}
				else
				if (p.CoilErro != null)
				{
					p.CoilErro = CLPLeitura.CLPPosicaoValor(p.CoilErro);
					if (p.CoilErro.Valor > 0)
					{
						p.EmErro = true;
					}
				}

				retornar.Add(p);
			}
			return retornar;
		}
	}

	/// <summary>
	/// Positions flagged ErroCadastro are left out of the comparison. InterrompeProducao is
	/// compared only when x has a value.
	/// </summary>
	public class CLPErrosAllComparer : IEqualityComparer<CLPErros>
	{
		public bool Equals(CLPErros x, CLPErros y)
		{
			if (x == null && y == null)
			{
				return true;
			}

			if (x == null || y == null)
			{
				return false;
			}

			if (x.RegisterErro!=null && !x.RegisterErro.ErroCadastro && !x.RegisterErro.Equals(y.RegisterErro)) return false; 
			if (y.RegisterErro != null && !y.RegisterErro.ErroCadastro && !y.RegisterErro.Equals(x.RegisterErro)) return false;
			if (x.CoilErro != null && !x.CoilErro.ErroCadastro && !x.CoilErro.Equals(y.CoilErro)) return false;
			if (x.CodigoErro !=y.CodigoErro) return false;
			if (x.InterrompeProducao.HasValue)
			{
				if (!x.InterrompeProducao.Equals(y.InterrompeProducao))return false;
			}
			return true;

		}

		/// <summary>
		/// The hash uses the register position XORed with the code when a valid register and a
		/// positive code exist. Otherwise it uses the coil position, and otherwise the code alone.
		/// </summary>
		public int GetHashCode(CLPErros obj)
		{
			if (obj.CodigoErro > 0 && obj.RegisterErro != null && !obj.RegisterErro.ErroCadastro) return (obj.RegisterErro.Posicao ^ obj.CodigoErro).GetHashCode();
			if (obj.CoilErro != null && !obj.CoilErro.ErroCadastro) return obj.CoilErro.Posicao.GetHashCode();
			return obj.CodigoErro.GetHashCode();
		}
	}
}
