using System;
using System.Collections.Generic;

namespace Selvatro.Entidades;

public partial class BalancaBase {

  /// <summary>
  /// Compares with a scale of the same kind; any other kind throws ArgumentException.
  /// </summary>
  public virtual bool AlgoDiferente(IBalanca outra) {
    if (outra is BalancaBase outra2) {
      return AlgoDiferente(outra2);
    }
    throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);
  }

  /// <summary>
  /// True when the lists differ in size or any load, matched by Auto, differs; a null and an empty
  /// list count as the same. A load of another kind throws ArgumentException.
  /// </summary>
  public virtual bool AlgoDiferente(List<ICarga> lista) {
    if ((lista?.Count ?? 0) == 0 && (Cargas?.Count ?? 0) == 0) {
      return false;
    }
    if (lista == null || Cargas == null || Cargas.Count != lista.Count) {
      return true;
    }
    foreach (var item in lista) {
      var itemNaBalanca = Cargas.Find(m => m.Auto.Equals(item.Auto));
      if (itemNaBalanca == null || item.AlgoDiferente(itemNaBalanca)) {
        return true;
      }
    }
    return false;
  }
}

public static class BalancaExtensions {

  /// <summary>
  /// The scale as a BalancaBase, counterpart of CargaExtensions.ToCargaBase; null for any other
  /// implementation.
  /// </summary>
  public static BalancaBase ToBalancaBase(this IBalanca balanca) {
    return balanca as BalancaBase;
  }
}
