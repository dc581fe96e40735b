/*
 * Declares getting and saving a ConfiguracoesAPI, with Save returning a bool.
 */
using System.Security.Cryptography;
using AlsaDex.Installer.Entidades;
using Seldabex.Tools;

namespace AlsaDex.Installer.BLL {
    public interface IConfiguracoesBLL {
        ConfiguracoesAPI Get();
        bool Save(ConfiguracoesAPI configuracoes);
    }
}
