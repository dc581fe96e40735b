namespace Selvatro.AlsaDex.Controls
{
    /// <summary>Controls whose Tag is read through an interface.</summary>
    public interface ITag
    {
        object? Tag { get; set; }
    }

    /// <summary>Check boxes and radio buttons handled alike.</summary>
    public interface ICheckBox : ITag
    {
        bool AutoCheck { get; set; }
        bool Checked { get; set; }
        CheckState CheckState { get; set; }
    }

    public interface IEnabled
    {
        bool Enabled { get; set; }
    }

    public interface IText
    {
        string Text { get; set; }
    }

    /// <summary>Visible that may be set from any thread.</summary>
    public interface IVisibleEx
    {
        bool VisibleEx { get; set; }
    }

    public interface IForm
    {
        bool IsDisposed { get; }
    }

    /// <summary>A window or control that is in use only at times (e.g. while a load runs).</summary>
    public interface IEmUso
    {
        bool EmUso { get; }
    }
}
