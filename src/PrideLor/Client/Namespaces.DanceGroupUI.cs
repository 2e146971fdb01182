namespace PrideLor.Client.Logic.Character { }
