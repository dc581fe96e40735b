/*
 * Holds one event-log entry with a message, an origin and a timestamp, and raises PropertyChanged
 * each time any of the three is set so bound views refresh. The constructor stamps the local
 * current time. Equality compares only timestamp and origin, ignoring the message, and the hash
 * uses only the timestamp, which stays consistent with that equality.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Selvatro.AlsaDex.Controls
{
    public class DGVEventos : INotifyPropertyChanged, IEquatable<DGVEventos>
    {
        private DateTime _hora;
        private string _mensagem;
        private string _origem;

        public DGVEventos(string mensagem, string origem)
        {
            Mensagem = mensagem;
            Origem = origem;
            DataHora = System.DateTime.Now;
        }

        public DateTime DataHora
        {
            get { return _hora; }
            set
            {
                _hora = value;
                OnPropertyChanged("DataHora");
            }
        }

        public string Mensagem
        {
            get { return _mensagem; }
            set
            {
                _mensagem = value;
                OnPropertyChanged("Mensagem");
            }
        }

        public string Origem
        {
            get { return _origem; }
            set
            {
                _origem = value;
                OnPropertyChanged("Origem");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null-conditional call means setters run without error while nothing is
            // subscribed, as during the constructor.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Equals(DGVEventos other)
        {
            if (other == null) return false;
            // Two entries with the same time and origin but different messages compare equal.
            return _hora == other.DataHora && _origem == other.Origem;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as DGVEventos);
        }

        public override int GetHashCode()
        {
            // Equal entries share a timestamp, so hashing it alone keeps hashes consistent with
            // Equals.
            return _hora.GetHashCode();
        }
    }
}
