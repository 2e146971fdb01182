namespace PrideLor.Client.Logic.UI { }
