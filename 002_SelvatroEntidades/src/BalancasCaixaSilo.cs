namespace Selvatro.Entidades
{
    /// <summary>
    /// Aggregate scales of one box each (BalancaTipo.AGREGADO_CAIXA1..5) and cement scales of one
    /// silo each (BalancaTipo.CIMENTO_SILO1..2), as BalancaBase.ToSaveJson builds them.
    /// </summary>
    public class BalancaCaixaAgregado1 : BalancaAgregado { }
    public class BalancaCaixaAgregado2 : BalancaAgregado { }
    public class BalancaCaixaAgregado3 : BalancaAgregado { }
    public class BalancaCaixaAgregado4 : BalancaAgregado { }
    public class BalancaCaixaAgregado5 : BalancaAgregado { }
    public class BalancaSiloCimento1 : BalancaCimento { }
    public class BalancaSiloCimento2 : BalancaCimento { }
}
